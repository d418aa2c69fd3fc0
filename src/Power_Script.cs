/*
 * Runs the same respawn cycle for the Power tag. Every 45 seconds (5 s, then 40 s) it destroys an
 * active Power object and spawns spawnObject at a random point.
 */
using UnityEngine;
using System.Collections;

public class Power_Script : MonoBehaviour {

	public GameObject spawnObject;
	public Transform[] spawnPoints;
	
	public static Power_Script Instance;
	
	public bool _Destroy;
	public bool active;
	public int i = 1;
	
	public float time = 10F;
	private float sec = 5F;
	private float TimetoWait = 40F;
	
	public void SpawnObject() {
		
		int spawnIndex = Random.Range(0, spawnPoints.Length);
		Instantiate(spawnObject, spawnPoints[spawnIndex].position, Quaternion.identity);
	}
	void Start () {
		Instance = this;
		
		// FindGameObjectWithTag finds only active objects, so the object hidden here is not the
		// one the cycle destroys later.
		GameObject.FindGameObjectWithTag ("Power").SetActive (false);
		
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
				Destroy (GameObject.FindGameObjectWithTag ("Power"));
				yield return new WaitForSeconds (TimetoWait);
				SpawnObject();
			} else {
				_Destroy = false;
			}
			
			i++;
		}
	}
}
