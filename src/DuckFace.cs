/*
 * Animates a face through four sprite frames at random and lets the player take one photo. Frame 3
 * is the winning frame. A press of Jump or the left mouse button stops the animation and tells
 * ThumbTroller whether the shot landed on frame 3. ThumbTroller later calls showDuckPhoto, which
 * shows the photo with sparkles and reports a win after two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DuckFace : MonoBehaviour {
    public Sprite[] animatedSprites;
    public ThumbTroller thumbi;
    public SpriteRenderer sparkles;
    public Sprite duckPhoto;
    /// <summary>
    /// switchChances needs one entry for each of frames 0 to 3, because it is indexed by
    /// currentFrame.
    /// </summary>
    public float[] switchChances = new float[4];
    public float stayChance = 0.1f;
    public float switchTime = 0.2f;
    private int currentFrame = 0;
    private float timeSinceLastSwitch = 0f;
    private bool shotPhoto = false;
    
    // Update is called once per frame
    void Update () {
        if (Input.GetButtonDown("Jump") || Input.GetMouseButtonDown(0)) {
            shotPhoto = true;
            // Only frame 3 counts as a win; frames 0 to 2 send false.
            if (currentFrame == 3) {
                thumbi.takePhoto(true);

            } else {
                thumbi.takePhoto(false);
            }
            //TakePhoto
        }
        timeSinceLastSwitch += Time.deltaTime;
        if (timeSinceLastSwitch > switchTime && shotPhoto == false) {
            timeSinceLastSwitch = 0;
            
            float rndNum = UnityEngine.Random.RandomRange(0, 1.0f);
            // Every switchTime seconds a number in [0, 1) is drawn. At or below stayChance the
            // frame stays. Between stayChance and stayChance + switchChances[currentFrame] it
            // moves up. Above that it moves down. With stayChance 0.1 and a chance of 0.5, a draw
            // of 0.05 stays, 0.3 goes up and 0.7 goes down.
            if (rndNum > stayChance && rndNum < stayChance + switchChances[currentFrame]) {
                switchFrame(true);
            }
            if (rndNum > stayChance + switchChances[currentFrame])
            {
                switchFrame(false);
            }
        }
	}

    /// <summary>
    /// Clamps the frame to the range 0 to 3, so a move past either end redraws the same sprite.
    /// </summary>
    private void switchFrame(bool goUp)
    {
        if (goUp)
        {
            currentFrame++;
            if (currentFrame > 3) {
                currentFrame = 3;
            }
            GetComponent<SpriteRenderer>().sprite = animatedSprites[currentFrame];
        }
        else
        {
            currentFrame--;
            if (currentFrame < 0)
            {
                currentFrame = 0;
            }
            
            GetComponent<SpriteRenderer>().sprite = animatedSprites[currentFrame];
        }
    }

    public void showDuckPhoto()
    {
        GetComponent<SpriteRenderer>().sprite = duckPhoto;
        sparkles.gameObject.SetActive(true);
        StartCoroutine(WaitRoutine(2));
    }

    IEnumerator WaitRoutine(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GameMaster.winGame();
    }
}
