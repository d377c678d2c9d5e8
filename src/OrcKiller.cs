using UnityEngine;

public class OrcKiller : MonoBehaviour
{
    public GameObject bullet;
    public GameObject gun;
    public float bulletOffset = 1;
    public float shootPower = 1.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // When the ray misses, the shooter turns toward the world origin.
        Vector3 pointer = Vector3.zero;
                     
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            //Unity3D have this limitation, that it don't scan empty space, so empty point is Vector3.zero
            pointer = hit.point;
        }

        this.gameObject.transform.LookAt(pointer);

        if (Input.GetMouseButtonDown(0))
        {
            // Spawned bulletOffset along the gun's up axis, which is also the direction of fire.
            Vector3 pos = gun.transform.position + gun.transform.up * bulletOffset;
            GameObject tempObject = Instantiate(bullet, pos, gun.transform.rotation);
            Rigidbody rb = tempObject.GetComponent<Rigidbody>();
            // The bullet prefab must carry a Rigidbody, or rb is null here.
            rb.AddForce(gun.transform.up * shootPower);
        }
	}
}
