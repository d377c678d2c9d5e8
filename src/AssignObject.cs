/*
 * Tracks which Person trigger this draggable item is overlapping and whether that person's fitting
 * equals the item's own, so a drag controller can judge the drop when the mouse is released.
 * changeToGoodState then swaps the item for its goodState prefab.
 */
using UnityEngine;
public class AssignObject : MonoBehaviour
{
    public int fitting;
    public GameObject goodState;
    public bool triggerHappyState2;
    /// <summary>
    /// 1 means the item is over a Person whose fitting matches, -1 over one whose fitting differs,
    /// and 0 over none; leaving any Person resets it to 0.
    /// </summary>
    public int aboveRightPerson = 0;
    public Person abovePerson;
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Person>())
        {
            abovePerson = other.GetComponent<Person>();
            if (other.GetComponent<Person>().fitting == fitting)
            {
                aboveRightPerson = 1;
            }
            else
            {
                aboveRightPerson = -1;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Person>())
        {
            aboveRightPerson = 0;
            abovePerson = null;
        }
    }

    public void changeToGoodState()
    {
        if(goodState != null)
        {
            Instantiate(goodState, transform.position - Vector3.forward, Quaternion.identity);
        }
        Destroy(gameObject);
    }
}
