/*
 * Plays the photo-taking thumb animation once DuckFace calls takePhoto. The animation advances one
 * frame every 1 / animationSpeed seconds up to frame 3. At frame 3 it either hands back to
 * DuckFace to show the duck photo, or plays the fail sound and loses, based on the latest value
 * passed to takePhoto.
 */
using UnityEngine;

public class ThumbTroller : MonoBehaviour {
    public Sprite[] animationSprites;
    public float animationSpeed;
    public DuckFace mainFace;
    public AudioSource failSound;
    private float timeSinceLastFrame = 0f;
    private int currentFrame = 0;
    private bool isPhoto = false;
    private bool hasWon = false;
   
    // Update is called once per frame
    void Update () {
        if (isPhoto && currentFrame < 3) {
            timeSinceLastFrame += Time.deltaTime;
            // With animationSpeed 4, each frame lasts 0.25 seconds, so frame 3 is reached about
            // 0.75 seconds after the photo starts.
            if (timeSinceLastFrame > 1.0f / animationSpeed) {
                timeSinceLastFrame = 0f;
                currentFrame++;
                GetComponent<SpriteRenderer>().sprite = animationSprites[currentFrame];
                if (currentFrame == 3) {
                    if (hasWon) {
                        mainFace.showDuckPhoto();
                    }
                    else {
                        failSound.Play();
                        GameMaster.looseGame();
                    }
                }
            }
        }
	}

    public void takePhoto(bool hasWonGive)
    {
        isPhoto = true;
        hasWon = hasWonGive;
    }
}
