using UnityEngine;

/// <summary>
/// Spawns one coin at a random spawn point on each CoinSpawn call.
/// </summary>
public class CoinP4_Script : MonoBehaviour {
    public GameObject Coin;

    public Transform[] spawnPoints;
    public static CoinP4_Script Instance;
    public void CoinSpawn()
    {
        int spawnIndex = Random.Range(0, spawnPoints.Length);
        Instantiate(Coin, spawnPoints[spawnIndex].position, Quaternion.identity);

    }

    public void Start()
    {
        Instance = this;
    }
}
