/*
 * Repeatedly spawns a power-up at a random spawn point and removes it after a short window. Start
 * hides the scene's initial Power object and starts RespawnCycle. Its loop alternates on _Destroy:
 * one pass waits 5 seconds, destroys the active Power object, waits 40 more and spawns a new one;
 * the next pass only clears the flag, without waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class L2Power_Script : MonoBehaviour {

    public GameObject spawnObject;
    public Transform[] spawnPoints;
    private float sec = 5f;
    private float TimetoWait = 40f;
    public static L2Power_Script Instance;
    public bool _Destroy = false;
    public bool active;
    public int i = 1;
    public float time = 10f;

    public void SpawnObject()
    {
        // Random.Range with ints excludes the upper bound, so the index stays inside spawnPoints.
        int whichPoint = Random.Range(0, spawnPoints.Length);
        Instantiate(spawnObject, spawnPoints[whichPoint].position, Quaternion.identity);
    }

    void Start()
    {
        Instance = this;
        GameObject.FindGameObjectWithTag("Power").SetActive(false);
        StartCoroutine(RespawnCycle());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator RespawnCycle()
    {
        for(i = 1; i >= 1; i++)
        { 
        if (!_Destroy)
        {
            yield return new WaitForSeconds(sec);

            _Destroy = true;

            Destroy(GameObject.FindGameObjectWithTag("Power"));

            yield return new WaitForSeconds(TimetoWait);

            SpawnObject();

        }
        else
        {
            _Destroy = false;
        }
     }
    }
 }
