using UnityEngine;

/// <summary>
/// Puts out the marker tagged PowerLimit while the player's power-up lasts.
/// </summary>
public class PowerLimit : MonoBehaviour {
    public GameObject Coin;

    public Transform[] spawnPoints;
    public static PowerLimit Instance;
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
