/*
 * Shows an instruction card for showTime seconds, shaking it each frame by a random offset of up
 * to shakeStrength on x and y around its starting position. When time runs out it activates
 * levelObject, destroys alsoKill if one is set, and removes itself.
 */
using UnityEngine;

public class Instruction : MonoBehaviour {
    public GameObject levelObject;
    public GameObject alsoKill;
    private Vector3 initialPos;
    public float showTime = 3.0f;
    public float shakeStrength = 0.3f;

    void Start()
    {
        initialPos = transform.position;
    }

	void Update () {
        
        showTime -= Time.deltaTime;
        transform.position = (initialPos + new Vector3(Random.Range(-shakeStrength, shakeStrength), Random.Range(-shakeStrength, shakeStrength), 0));
        
        if (showTime <= 0) {
            levelObject.SetActive(true);
            if(alsoKill != null){
                Destroy(alsoKill);
            }
            Destroy(gameObject);
        }
	}
}
