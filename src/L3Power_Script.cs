using UnityEngine;
using System.Collections;

/// <summary>
/// Respawns the power pickup at a random spawn point on a fixed cycle.
/// </summary>
public class L3Power_Script : MonoBehaviour
{
    public GameObject spawnObject;
    public Transform[] spawnPoints;
    public static L3Power_Script Instance;
    public bool _Destroy;
    public bool active;

    public int i = 1;
    public float time = 10;
    private float sec = 5f;
    private float TimetoWait = 40f;

    public void SpawnObject()
    {
        // The integer Random.Range excludes its upper bound. An empty spawnPoints array throws.
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);
        Instantiate(spawnObject, spawnPoints[spawnPointIndex].position, Quaternion.identity);
    }

    void Start()
    {
        Instance = this;
        // The Power object must be active at load, or the lookup returns null and this throws.
        GameObject.FindGameObjectWithTag("Power").SetActive(false); //power desactivated until game starts
        StartCoroutine(RespawnCycle());

    }

    void Update()
    {

    }

    /// <summary>
    /// The flag alternates between passes. A pass with it clear waits 5 s, removes the current
    /// pickup, waits 40 s, then spawns a new one. A pass with it set yields nothing, so one cycle
    /// takes 45 s.
    /// </summary>
    public IEnumerator RespawnCycle ()
    {
        i = 1;

        while(i>=1) //infinite loop
        {
          if(!_Destroy)
          {
              yield return new WaitForSeconds(sec); //the power will start later
              _Destroy = true; //useful to count only one time
              Destroy(GameObject.FindGameObjectWithTag("Power")); //destroy the game object which it is across the player
              yield return new WaitForSeconds (TimetoWait);
              SpawnObject(); //Generate new power
          }
          else
          {
            _Destroy = false;
          }
            i++;
        }
    }
}
