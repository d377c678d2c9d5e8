using UnityEngine;

/// <summary>
/// Removes the object after lifeTime seconds.
/// </summary>
public class Enemy : MonoBehaviour
{
    public float lifeTime = 3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        lifeTime -= Time.deltaTime;
        if(lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }

	}
}
