/*
 * Hides every object tagged ShowOnTime at startup and lets showstar and hidestar toggle that
 * cached set. A coroutine then destroys an active ShowOnTime object every 7 seconds (2 s plus 5 s)
 * and spawns spawnObject at a random point.
 */
using UnityEngine;
using System.Collections;

public class Star : MonoBehaviour {

	public GameObject spawnObject;
	public Transform[] spawnPoints;

	GameObject [] star;

	public static Star Instance;

	public bool _Destroy;
	public bool active;
	public int i = 1;
	
	public float time = 10F;
	private float sec = 2F;
	private float TimetoWait = 5F;

	public void SpawnObject() {
		
		int spawnIndex = Random.Range(0, spawnPoints.Length);
		Instantiate(spawnObject, spawnPoints[spawnIndex].position, Quaternion.identity);
	}
	void Start () {
		Instance = this;

		// The objects are collected before hidestar runs, because the tag search finds only active
		// objects and could not find them again once hidden.
		star = GameObject.FindGameObjectsWithTag ("ShowOnTime");
		hidestar ();

		StartCoroutine (RespawnCycle ());
	}

	void Update () {
		
	}

	public IEnumerator RespawnCycle () {
		i =1;
		while (i>=1) {

			if(!_Destroy) {
				yield return new WaitForSeconds(sec);
				_Destroy = true;
				Destroy (GameObject.FindGameObjectWithTag ("ShowOnTime"));
				yield return new WaitForSeconds (TimetoWait);
				SpawnObject();
			} else {
				_Destroy = false;
			}
			
			i++;
		}
	}

	public void showstar() {
		foreach (GameObject starObj in star) {
			starObj.SetActive(true);
		}
	}
	
	public void hidestar() {
		foreach (GameObject starObj in star) {
			starObj.SetActive(false);
		}
	}
	
}
