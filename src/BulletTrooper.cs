using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bullet that loses the game three seconds after its first collision, when that collision is with
/// an object tagged Yodi.
/// </summary>
public class BulletTrooper : MonoBehaviour
{
    public float lifeTime = 8;
    private bool alreadyHitSomething = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        // Any earlier hit, on Yodi or another object, disarms the bullet for good.
        if (!alreadyHitSomething && collision.gameObject.tag == "Yodi")
        {
            StartCoroutine(killYodi());
        }
        alreadyHitSomething = true;
    }

    IEnumerator killYodi()
    {
        yield return new WaitForSeconds(3);
        GameMaster.looseGame();
    }
}
