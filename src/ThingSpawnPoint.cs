/*
 * Marks a spawn point as taken once an item is placed there.
 */
using UnityEngine;

public class ThingSpawnPoint : MonoBehaviour
{
    public bool isUsed;

    void Start()
    {

    }

    void Update()
    {

    }
}
