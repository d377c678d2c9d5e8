using UnityEngine;

public class QQScene : MonoBehaviour {
	public float speed = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves speed units per frame; travel time depends on frame rate.
		gameObject.transform.position += Vector3.forward * speed;
		if (transform.position.z >= 16) {
			GameMaster.openOptions();
		}
	}
}
