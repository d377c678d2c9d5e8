using UnityEngine;

/// <summary>
/// Picks step and standing sprites from x movement since the last frame, playing a step sound after
/// each stepSize of distance.
/// </summary>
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
        float changeX = transform.position.x - lastXPosition;
        movedSinceLastChange += Mathf.Abs(changeX);
        // The sprite changes only after the accumulated distance passes stepSize.
        if (movedSinceLastChange > stepSize) {
            playStepSound();
            movedSinceLastChange = 0.0f;
            // Only a move of more than 0.1 per frame counts as walking right.
            if (changeX > 0.1f) {
                if (isStepOne) {
                    thisSpriteRenderer.sprite = stepRight;
                } else {
                    thisSpriteRenderer.sprite = stepRight2;
                }
                isStepOne = !(isStepOne);
                isFacingRight = true;
            }
            // Any change below 0.1, including zero and small moves right, picks the left step
            // sprite.
            if (changeX < 0.1f) {
                if (isStepOne) {
                    thisSpriteRenderer.sprite = stepLeft;
                } else {
                    thisSpriteRenderer.sprite = stepLeft2;
                }
                isStepOne = !(isStepOne);
                isFacingRight = false;
            }
            // Runs after the left branch, so standing still ends on the standing sprite.
            if (changeX == 0.0f) {
                //Standing still
                if (isFacingRight) {
                    thisSpriteRenderer.sprite = standingRight;
                } else {
                    thisSpriteRenderer.sprite = standingLeft;
                }
            }
        }
        lastXPosition = transform.position.x;
	}

    private void playStepSound() {
        int rdmNum = Random.Range(0, stepSounds.Length);
        stepSounds[rdmNum].Play();
    }
}
