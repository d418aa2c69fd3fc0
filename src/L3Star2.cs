/*
 * Runs an endless coroutine that, every 20 seconds (a 2 s wait plus an 18 s wait), destroys an
 * active object tagged ShowOnTime and then instantiates spawnObject at a randomly chosen spawn
 * point.
 */
using UnityEngine;
using System.Collections;

public class L3Star2 : MonoBehaviour {

	public GameObject spawnObject;
	public Transform[] spawnPoints;

	public static L3Star2 Instance;

	public bool _Destroy;
	public bool active;
	public int i = 1;
	
	public float time = 10F;
	private float sec = 2F;
	private float TimetoWait = 18F;

	public void SpawnObject() {
		
		int spawnIndex = Random.Range(0, spawnPoints.Length);
		Instantiate(spawnObject, spawnPoints[spawnIndex].position, Quaternion.identity);
	}
	void Start () {
		Instance = this;

		GameObject.FindGameObjectWithTag ("ShowOnTime").SetActive (false);

		StartCoroutine (RespawnCycle ());
	}

	void Update () {
		
	}

	public IEnumerator RespawnCycle () {
		i =1;
		while (i>=1) {

			// Each waiting pass is followed by one that only clears _Destroy without yielding, so
			// the loop yields on every other pass and never stalls a frame.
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
}
