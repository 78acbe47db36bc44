/*
 * Spawns the nut prefab at one randomly chosen spawn point each time the repeating timer fires.
 */
using UnityEngine;

public class SpawnerNut : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject nut;
   
    void Start()
    {
        // First nut after 20 seconds, then one every 40 seconds.
        InvokeRepeating("Spawn", 20f, 40f);
    }

    void Spawn()
    {
        // The integer Range excludes its upper bound, so the index always falls within
        // spawnPoints.
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);

        Instantiate(nut, spawnPoints[spawnPointIndex].transform.position, Quaternion.identity);
    }
   
   
}
