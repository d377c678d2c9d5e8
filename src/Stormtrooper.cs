using UnityEngine;

/// <summary>
/// Aim drifts toward yodiScreenPos each frame, while mouse motion is still added on top.
/// </summary>
public class Stormtrooper : MonoBehaviour
{
    public GameObject bullet;
    public GameObject gun;
    public Vector3 yodiScreenPos;
    public float bulletOffset = 1;
    public float shootPower = 1.0f;
    public float moveStrength = 1.0f;

    private Vector3 lastMousePosition = Vector3.zero;
    private Vector3 lastCursorPosition = Vector3.zero;

    void Update()
    {
        //Calculate new mouse position:
        Vector3 deltaMouse = Input.mousePosition - lastCursorPosition;
        //Calc difference Between yodi and last mousePosition
        Vector3 targetLocalMouse = (yodiScreenPos - lastMousePosition) * moveStrength;
        //Calc target Location
        Vector3 newMousePosition = lastMousePosition + deltaMouse + targetLocalMouse;
        // With moveStrength 0.1, each frame closes ten percent of the gap to yodiScreenPos before
        // mouse motion is added.
        lastMousePosition = newMousePosition;
        //Save cursor for next Update
        lastCursorPosition = Input.mousePosition;

        Vector3 pointer = Vector3.zero;

        // Aims with the pulled position, not the real cursor position.
        Ray ray = Camera.main.ScreenPointToRay(newMousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            //Unity3D have this limitation, that it don't scan empty space, so empty point is Vector3.zero
            pointer = hit.point;
        }

        this.gameObject.transform.LookAt(pointer);

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 pos = gun.transform.position + gun.transform.up * bulletOffset;
            GameObject tempObject = Instantiate(bullet, pos, gun.transform.rotation);
            Rigidbody rb = tempObject.GetComponent<Rigidbody>();
            rb.AddForce(gun.transform.up * shootPower);
        }
    }
}
