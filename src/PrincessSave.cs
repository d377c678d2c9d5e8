/*
 * Runs a choose-a-side round. Start spawns a bomb timer and randomly places the princess on the
 * left or right, with the prince on the other side. The player moves horizontally. Entering the
 * trigger on the princess's side destroys the timer, plays the cutscene sound and raises the
 * cutscene, which leads to a win 1.5 seconds after it arrives. Any other trigger contact plays the
 * fail sound and loses after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrincessSave : MonoBehaviour
{
    public GameObject leftPrince, rightPrince, leftPrincess, rightPrincess, cutScene;
    public AudioSource cutSceneSound;
    public GameObject playerGuy, leftTrigger, rightTrigger;
    public GameObject explosionTimer;
    public AudioSource failSound;
    public float cutSceneSpeed = 0.5f , playerSpeed = 1.0f;
    private bool isPrincessLeft;
    private bool wonGame;
    private bool cutSceneOver;
    private GameObject explosionTimerInstance;

    // Use this for initialization
    void Start()
    {
        // Kept so reaching the princess can destroy the bomb timer before it ends the round as a
        // loss.
        explosionTimerInstance = Instantiate(explosionTimer, -Vector3.forward * 8, Quaternion.identity);
        // The cutscene sound is taken from this object's AudioSource, replacing any value set on
        // the field.
        cutSceneSound = GetComponent<AudioSource>();
        // Random.value below 0.5 puts the princess on the left, which is about half the time.
        if (Random.value < 0.5f)
        {
            isPrincessLeft = true;
            leftPrincess.SetActive(true);
            rightPrince.SetActive(true);
        }
        else
        {
            isPrincessLeft = false;
            leftPrince.SetActive(true);
            rightPrincess.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Horizontal") > 0.1f || Input.GetAxis("Horizontal") < 0.1f)
        {
            // Movement stops once the game is won, so the player cannot walk away during the
            // cutscene.
            if (!wonGame)
            {
                playerGuy.transform.position += new Vector3(Input.GetAxis("Horizontal") * playerSpeed * Time.deltaTime, 0, 0);
            }
        }
        if (wonGame)
        {
            playCutscene();
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        // Only the trigger tag on the princess's side wins; every other collider, including the
        // other side's trigger, leads to a loss.
        if ((isPrincessLeft && coll.gameObject.tag == "LeftTrigger") || (!isPrincessLeft && coll.gameObject.tag == "RightTrigger"))
        {
            wonGame = true;
            Destroy(explosionTimerInstance);
            cutSceneSound.Play();
        }
        else
        {
            loose();
        }

    }

    public void win() {
        GameMaster.winGame();
    }

    public void loose() {
        StartCoroutine(LooseRoutine());
    }

    /// <summary>
    /// Raises the cutscene until y reaches -10, then starts the wait for the win once.
    /// </summary>
    void playCutscene()
    {
        if (cutScene.transform.position.y < -10)
        {
            // The cutscene rises by cutSceneSpeed each frame, not each second, so its speed
            // depends on the frame rate.
            cutScene.transform.position += Vector3.up * cutSceneSpeed;
        }
        else if (!cutSceneOver)
        {
            cutSceneOver = true;
            StartCoroutine(WaitRoutine(1.5f));
        }
    }

    IEnumerator WaitRoutine(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        win();
    }

    IEnumerator LooseRoutine() {
        failSound.Play();
        yield return new WaitForSeconds(1);
        GameMaster.looseGame();
    }
}
