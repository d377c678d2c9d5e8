/*
 * Sets up and runs a sorting round. Start rolls a random set of persons, spaces them along the
 * line from spawnPersonsFrom to spawnPersonsTo, and builds an item list with one matching item per
 * rolled person plus one to three random extras. Each item is placed on its own free
 * ThingSpawnPoint. Update lets the player drag any AssignObject with the mouse. On release it
 * reads the item's aboveRightPerson, changes the person's mood, swaps the item and reports a win
 * or a loss to GameMaster.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Assigniator : MonoBehaviour
{

    public GameObject[] persons;
    public GameObject[] thingsAsian;
    public GameObject[] thingsBlack;
    public GameObject[] thingsBlonde;
    public Transform spawnPersonsFrom;
    public Transform spawnPersonsTo;
	public ThingSpawnPoint[] thingSpawnPoints;
    private GameObject currDragObject;
    
    
    void Start()
    {
        GameObject[] currentPeople = rollPersons();
        // Sized for the full persons array even if fewer are rolled; the loop below fills every
        // slot that the persons leave with a random item.
        GameObject[] currentObjects = new GameObject[currentPeople.Length + Random.Range(1, 4)];
        int objectIndex = 0;
        for (int i = 0; i < currentPeople.Length; i++)
        {
            // Positions are spaced by the full array length, not the rolled count. With 3 slots
            // the step is (to - from) / 2.1, so slots 0, 1 and 2 sit at 0, about 0.48 and about
            // 0.95 of the way; each is also pushed one unit along forward.
            Vector3 sPPos = spawnPersonsFrom.position + ((spawnPersonsTo.position - spawnPersonsFrom.position) / (currentPeople.Length - 0.9f)) * i + Vector3.forward;
            // Null slots are skipped but still advance i, and rollPersons fills from index 0, so
            // rolled persons take the first positions along the line.
            if (currentPeople[i] != null)
            {
                Instantiate(currentPeople[i], sPPos, Quaternion.identity);
                // A fitting of 1, 2 or 3 picks from the black, blonde or asian list; a person with
                // any other fitting adds no item and leaves its slot to the random fill.
                if (currentPeople[i].GetComponent<Person>().fitting == 1)
                {
                    currentObjects[objectIndex] = pickRandomItem(thingsBlack);
                    objectIndex++;
                }
                if (currentPeople[i].GetComponent<Person>().fitting == 2)
                {
                    currentObjects[objectIndex] = pickRandomItem(thingsBlonde);
                    objectIndex++;
                }
                if (currentPeople[i].GetComponent<Person>().fitting == 3)
                {
                    currentObjects[objectIndex] = pickRandomItem(thingsAsian);
                    objectIndex++;
                }
            }
        }
        // Each pass fills exactly one slot, since currObj is always 1 to 3, so objectIndex and j
        // stay in step.
        for (int j = objectIndex; j < currentObjects.Length; j++)
        {
            int currObj = Random.Range(1, 4);
            if (currObj == 1)
            {
                currentObjects[objectIndex] = pickRandomItem(thingsBlack);
                objectIndex++;
            }
            if (currObj == 2)
            {
                currentObjects[objectIndex] = pickRandomItem(thingsBlonde);
                objectIndex++;
            }
            if (currObj == 3)
            {
                currentObjects[objectIndex] = pickRandomItem(thingsAsian);
                objectIndex++;
            }
        }
        // Every item takes a different spawn point, so thingSpawnPoints must hold at least as many
        // free points as there are items.
        for (int i = 0; i < currentObjects.Length; i++)
        {
            Instantiate(currentObjects[i], findUnusedThingSpawnPoint().gameObject.transform.position, Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Only a collider carrying an AssignObject becomes the drag target; clicks on
                // anything else leave the previous target as it is.
                if (hit.collider.gameObject.GetComponent<AssignObject>())
                {
                    currDragObject = hit.collider.gameObject;
                }
            }
        }
        if (Input.GetMouseButton(0) && currDragObject != null)
        {
            Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // While the button is held, the item follows the cursor's world x and y with z fixed
            // at 0.
            currDragObject.transform.position = new Vector3(mPos.x, mPos.y, 0);
        }
        if (Input.GetMouseButtonUp(0) && currDragObject != null)
        {
            // A value of 0 triggers neither branch, so an item dropped away from any person stays
            // where it was released and can be dragged again.
            int aRightPerson = currDragObject.GetComponent<AssignObject>().aboveRightPerson;
            if (aRightPerson == -1)
            {
                currDragObject.GetComponent<AssignObject>().abovePerson.changeMood(-1);
                currDragObject.GetComponent<AssignObject>().changeToGoodState();
                loose();
            }
            if (aRightPerson == 1)
            {
                // A right drop shows happy state 2 when the item asks for it, and the ordinary
                // happy state otherwise.
                if(currDragObject.GetComponent<AssignObject>().triggerHappyState2)
                {
                    currDragObject.GetComponent<AssignObject>().abovePerson.changeMood(2);
                }
                else
                {
                    currDragObject.GetComponent<AssignObject>().abovePerson.changeMood(1);
                }
                currDragObject.GetComponent<AssignObject>().changeToGoodState();
                win();
            }
            currDragObject = null;
        }
    }

	/// <summary>
	/// Keeps drawing random indices until it finds a point whose isUsed is false, then marks that
	/// point as used. The flags are not cleared here, so each point is handed out only once.
	/// </summary>
	private ThingSpawnPoint findUnusedThingSpawnPoint()
	{
		int rndIt = 0;
		bool isAlreadyUsed = true;
		while(isAlreadyUsed) 
		{
			rndIt = Random.Range(0, thingSpawnPoints.Length);
			isAlreadyUsed = thingSpawnPoints[rndIt].isUsed;
		}
		thingSpawnPoints [rndIt].isUsed = true;
        return thingSpawnPoints[rndIt];
    }
    /// <summary>
    /// Rolls 1 to persons.Length distinct persons, filling from index 0. The isUsed flag is set on
    /// the prefab itself, so it is cleared before each roll.
    /// </summary>
    GameObject[] rollPersons()
    {
        foreach (GameObject person in persons)
        {
            person.GetComponent<Person>().isUsed = false;
        }
        GameObject[] currPersons = new GameObject[persons.Length];
        int personIndex = 0;
        // Because Random.Range with ints excludes the upper bound, this picks between 1 and
        // persons.Length persons.
        int rndNum = Random.Range(1, persons.Length + 1);
        for (int i = 0; i < rndNum; i++)
        {
            bool alreadyUsed = true;
            // The retry always ends, because fewer than persons.Length persons have been marked
            // when it starts.
            while (alreadyUsed)
            {
                int rndP = Random.Range(0, persons.Length);
                if (!persons[rndP].GetComponent<Person>().isUsed)
                {
                    persons[rndP].GetComponent<Person>().isUsed = true;
                    currPersons[personIndex] = persons[rndP];
                    personIndex++;
                    alreadyUsed = false;
                }
            }
        }
        return currPersons;
    }

    GameObject pickRandomItem(GameObject[] availableObjects)
    {
        // The array must not be empty, since the index is drawn from 0 up to Length minus 1.
        int rndIndex = Random.Range(0, availableObjects.Length);
        return availableObjects[rndIndex];
    }

    void win()
    {
        GameMaster.winGame();
    }

    void loose()
    {
        GameMaster.looseGame();
    }
}
