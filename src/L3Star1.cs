using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Respawns the star at a random spawn point on a fixed cycle.
/// </summary>
public class L3Star1 : MonoBehaviour
{

    public GameObject spawnObject;
    public Transform[] spawnPoints;
    public static L3Star1 Instance;
    public bool _Destroy;
    public bool active;

    public int i = 1;
    public float time = 10;
    private float sec = 2f;
    private float TimetoWait = 18f;

    public void SpawnObject()
    {
        // The integer Random.Range excludes its upper bound. An empty spawnPoints array throws.
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);
        Instantiate(spawnObject, spawnPoints[spawnPointIndex].position, Quaternion.identity);
    }

    void Start()
    {
        Instance = this;
        // The ShowOnTime object must be active at load, or the lookup returns null and this
        // throws.
        GameObject.FindGameObjectWithTag("ShowOnTime").SetActive(false);//the star is not available until game starts
        StartCoroutine(RespawnCycle());
    }

    void Update()
    {

    }

    /// <summary>
    /// The flag alternates between passes. A pass with it clear waits 2 s, removes the current
    /// star, waits 18 s, then spawns one. A pass with it set yields nothing, so one cycle takes 20
    /// s.
    /// </summary>
    public IEnumerator RespawnCycle ()
    {
        i = 1;

        while(i>=1) //infinite loop
        {
          if(!_Destroy)
          {
              yield return new WaitForSeconds(sec);//the star will start later
              _Destroy = true;//star counted one time
              Destroy(GameObject.FindGameObjectWithTag("ShowOnTime"));//the "star" game object that is across the player is destroyed
              yield return new WaitForSeconds (TimetoWait);
              SpawnObject(); //Generate new "star" game object
          }
          else
          {
            _Destroy = false;
          }
            i++;
        }
    }
}
