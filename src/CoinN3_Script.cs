/*
 * Spawns a copy of the Coin prefab at a random spawn point whenever CoinSpawn runs.
 */
using UnityEngine;

public class CoinN3_Script : MonoBehaviour {
    public GameObject Coin;

    public Transform[] spawnPoints;
    public static CoinN3_Script Instance;
    public void CoinSpawn()
    {
        // Integer Random.Range excludes its maximum, so the index stays within 0..Length-1.
        int spawnIndex = Random.Range(0, spawnPoints.Length);
        Instantiate(Coin, spawnPoints[spawnIndex].position, Quaternion.identity);

    }

    public void Start()
    {
        Instance = this;
    }

    void Update () {
		
	}
	
}
