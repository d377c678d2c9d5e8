/*
 * Animates walking from the object's own x movement. Each frame adds the absolute x change to a
 * running distance. Every time that distance passes stepSize, a random step sound plays and the
 * sprite advances to the next step pose for the direction of travel. A frame with no x change
 * shows the standing sprite for the last direction faced.
 */
using UnityEngine;

public class PlayerMoveFeet : MonoBehaviour {
	
    public Sprite standingLeft, standingRight, stepLeft, stepLeft2, stepRight, stepRight2;
    public float stepSize = 0.1f;
    public AudioSource[] stepSounds;

    private float movedSinceLastChange = 0.0f;
    private float lastXPosition = 0.0f;
    private SpriteRenderer thisSpriteRenderer;
    private bool isFacingRight, isStepOne;

	// Use this for initialization
	void Start () {
        thisSpriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // lastXPosition starts at 0, so the first frame counts the whole starting x as movement.
        float changeX = transform.position.x - lastXPosition;
        // With stepSize 0.1 and a steady 0.04 per frame, the total reaches 0.12 on the third
        // frame, which triggers a step and resets the total.
        movedSinceLastChange += Mathf.Abs(changeX);
        // The step sprite changes only after the accumulated distance passes stepSize.
        if (movedSinceLastChange > stepSize) {
            playStepSound();
            movedSinceLastChange = 0.0f;
            if (changeX > 0.0f) {
                // isStepOne alternates the two poses, and it is shared by both directions, so
                // turning around continues the alternation.
                if (isStepOne) {
                    thisSpriteRenderer.sprite = stepRight;
                } else {
                    thisSpriteRenderer.sprite = stepRight2;
                }
                isStepOne = !(isStepOne);
                isFacingRight = true;
            }
            if (changeX < 0.0f) {
                if (isStepOne) {
                    thisSpriteRenderer.sprite = stepLeft;
                } else {
                    thisSpriteRenderer.sprite = stepLeft2;
                }
                isStepOne = !(isStepOne);
                isFacingRight = false;
            }
        }
        // Only an exact zero change counts as standing; tiny drifts keep the last step sprite.
        if (changeX == 0.0f) {
            //Standing still
            if (isFacingRight) {
                thisSpriteRenderer.sprite = standingRight;
            } else {
                thisSpriteRenderer.sprite = standingLeft;
            }
        }
        lastXPosition = transform.position.x;
	}

    private void playStepSound() {
        int rdmNum = Random.Range(0, stepSounds.Length);
        stepSounds[rdmNum].Play();
    }
}
