/*
 * Runs a single-person round. Start spawns a bomb timer, one random person, and one item from each
 * of the asian, black and blonde lists, putting the three items on spawn points in shuffled order.
 * Update uses the same mouse drag-and-drop as Assigniator. The round does not end at once:
 * WaitRoutine reports the result after waitAfterFinish seconds. A right drop also destroys the
 * bomb timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class AssigniatorBetter : MonoBehaviour {
    public GameObject[] persons;
    public Transform[] thingsSpawnPoints;
    public Transform personSpawnpoint;
    public GameObject[] thingsAsian, thingsBlack, thingsBlonde;
    public AudioSource failSound;
    public GameObject explosionTimer;
    public float waitAfterFinish = 2;

    private GameObject currDragObject;
    private GameObject explosionTimerInstance;
    
    void Start() {
        // The bomb timer ends the round as a loss if the player does not finish within its seven
        // seconds; a right drop destroys it.
        explosionTimerInstance = Instantiate(explosionTimer, -Vector3.forward * 8, Quaternion.identity);
        // The person is placed three units along forward from its spawn point.
        Instantiate(persons[Random.Range(0, persons.Length)], personSpawnpoint.position + Vector3.forward * 3, Quaternion.identity);
        // spawnArray is a permutation of 0, 1 and 2, so the three items always land on three
        // different spawn points; thingsSpawnPoints needs at least three entries.
        int[] spawnArray = createRandomOrder();
        Instantiate(thingsAsian[Random.Range(0, thingsAsian.Length)], thingsSpawnPoints[spawnArray[0]].position, Quaternion.identity);
        Instantiate(thingsBlack[Random.Range(0, thingsBlack.Length)], thingsSpawnPoints[spawnArray[1]].position, Quaternion.identity);
        Instantiate(thingsBlonde[Random.Range(0, thingsBlonde.Length)], thingsSpawnPoints[spawnArray[2]].position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.gameObject.GetComponent<AssignObject>()) {
                    currDragObject = hit.collider.gameObject;
                }
            }
        }

        if (Input.GetMouseButton(0) && currDragObject != null) {
            Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            currDragObject.transform.position = new Vector3(mPos.x, mPos.y, 0);
        }

        if (Input.GetMouseButtonUp(0) && currDragObject != null) {
            // As in Assigniator, 0 means the drop was not over a person, so nothing happens and
            // the item can be picked up again.
            int aRightPerson = currDragObject.GetComponent<AssignObject>().aboveRightPerson;
            if (aRightPerson == -1) {
                currDragObject.GetComponent<AssignObject>().abovePerson.changeMood(-1);
                currDragObject.GetComponent<AssignObject>().changeToGoodState();
                StartCoroutine(WaitRoutine(waitAfterFinish, false));
            }
            if (aRightPerson == 1) {
                if (currDragObject.GetComponent<AssignObject>().triggerHappyState2) {
                    currDragObject.GetComponent<AssignObject>().abovePerson.changeMood(2);
                } else {
                    currDragObject.GetComponent<AssignObject>().abovePerson.changeMood(1);
                }
                currDragObject.GetComponent<AssignObject>().changeToGoodState();
                Destroy(explosionTimerInstance);
                StartCoroutine(WaitRoutine(waitAfterFinish, true));
            }
            currDragObject = null;
        }
    }

    /// <summary>
    /// After a wrong drop the bomb timer can still fire during this wait; a right drop has already
    /// destroyed it.
    /// </summary>
    IEnumerator WaitRoutine(float waitTime, bool isWin) {
        yield return new WaitForSeconds(waitTime);
        if (isWin) {
            win();
        }
        else {
            loose();
        }
    }

    void win() {
        GameMaster.winGame();
    }


    void loose() {
        // The fail sound plays only on a wrong drop; a win is reported silently.
        failSound.Play();
        GameMaster.looseGame();
    }

    /// <summary>
    /// Starts from 0, 1, 2 and runs five rounds. Each round swaps positions 0 and 1 with a 50%
    /// chance, then positions 1 and 2 with a 50% chance. For example, both swaps in a single round
    /// turn 0, 1, 2 into 1, 0, 2 and then into 1, 2, 0.
    /// </summary>
    int[] createRandomOrder() {
        int[] returnArray = new int[3];
        returnArray[0] = 0;
        returnArray[1] = 1;
        returnArray[2] = 2;
        for (int i = 0; i < 5; i++) {
            if (Random.Range(0f, 1f) < 0.5f) {
                int temp = returnArray[0];
                returnArray[0] = returnArray[1];
                returnArray[1] = temp;
            }
            if (Random.Range(0f, 1f) < 0.5f) {
                int temp = returnArray[1];
                returnArray[1] = returnArray[2];
                returnArray[2] = temp;
            }
        }
        return returnArray;
    }
}
