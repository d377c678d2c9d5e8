/*
 * Replaces this person with a mood sprite placed one unit toward negative z. A mood of -1 shows
 * the sad sprite, 1 the happy sprite and 2 the second happy sprite; any other value does nothing.
 * fitting is matched against AssignObject.fitting, and isUsed marks prefabs already rolled.
 */
using UnityEngine;

public class Person : MonoBehaviour
{
    public GameObject personSpriteNormal, personSpriteHappy, personSpriteHappy2, personSpriteSad; 
    public int fitting;
    public bool isUsed;

    public void changeMood(int moodState) {
        if (moodState == -1)
        {
            Instantiate(personSpriteSad, transform.position - Vector3.forward, Quaternion.identity);
            Destroy(gameObject);
        }
        if (moodState == 1)
        {
            Instantiate(personSpriteHappy, transform.position - Vector3.forward, Quaternion.identity);
            Destroy(gameObject);
        }
        if (moodState == 2)
        {
            Instantiate(personSpriteHappy2, transform.position - Vector3.forward, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
