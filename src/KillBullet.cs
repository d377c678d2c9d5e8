using UnityEngine;

/// <summary>
/// Removes the bullet after lifeTime seconds.
/// </summary>
public class KillBullet : MonoBehaviour
{
    public float lifeTime = 8;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
       
        lifeTime-= Time.deltaTime;
        if(lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }
       
	}
}
