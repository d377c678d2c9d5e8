/*
 * Runs a dodge round. The object moves forward constantly and sideways with the horizontal axis,
 * while enemies spawn at random points between spawnFrom and spawnTo. Touching a Streetwalker
 * plays the fail sound and loses. Surviving until winTime runs out reports a win.
 */
using UnityEngine;

public class PhoneZombie : MonoBehaviour
{
    public Transform spawnFrom;
    public Transform spawnTo;
    public GameObject[] enemies;
    public AudioSource failSound;
    private float lastSpawnTime = 0.0f;
    public float forwardSpeed = 1.0f;
    public float sideSpeed = 1.0f;
    public float spawnRate = 0.5f;
    public float winTime = 7.0f;
    private bool hasLost;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 speed = Vector3.zero;
        // Axis values within 0.01 of zero are treated as no input, so only forward motion applies.
        if (Input.GetAxis("Horizontal") > 0.01f || Input.GetAxis("Horizontal") < -0.01f)
        {
            speed += new Vector3(Input.GetAxis("Horizontal") * sideSpeed, 0, 0);
        }
        speed += Vector3.forward * forwardSpeed;
        gameObject.transform.position += speed * Time.deltaTime;

        lastSpawnTime += Time.deltaTime;
        if(lastSpawnTime > spawnRate){
            lastSpawnTime = 0.0f;
            // rdn picks a point along the spawn line; a value of 0.25 places the enemy a quarter
            // of the way from spawnFrom to spawnTo, and the enemy is given a random yaw.
            float rdn = Random.Range(0.0f, 1.0f);
            
            Vector3 spawnDifference = spawnTo.position - spawnFrom.position;
            Vector3 pos = spawnFrom.position + spawnDifference * rdn;
            GameObject temp = Instantiate(enemies[Random.Range(0, enemies.Length)], pos, Quaternion.identity);
            temp.transform.Rotate(Vector3.up, Random.RandomRange(0, 360.0f));
        }

        // Once winTime reaches zero, win is called again on every later frame.
        winTime -= Time.deltaTime;
        if (winTime <= 0) {
            win();
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        // Touching any collider tagged Streetwalker loses, once.
        if(coll.tag == "Streetwalker" && !hasLost){
            hasLost = true;
            loose();
        }
    }

    void loose()
    {
        failSound.Play();
        GameMaster.looseGame();
    }

    void win()
    {
        GameMaster.winGame();
    }
}
