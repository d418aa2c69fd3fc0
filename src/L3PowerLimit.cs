using UnityEngine;

/// <summary>
/// Puts out the marker tagged PowerLimit while the player's power-up lasts.
/// </summary>
public class L3PowerLimit : MonoBehaviour {
    public GameObject Coin;

    public Transform[] spawnPoints;
    public static L3PowerLimit Instance;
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
