using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L2Star : MonoBehaviour {

	public GameObject spawnObject; // This is the object that will be Spawned

	public Transform[] spawnPoints; //creates an array of the transform components

	GameObject[] star;

	public static L2Star Instance;
	

	public bool _Destroy = false;

	public bool active;

	public int i = 1;

	public float time = 10f;

	private float sec = 2f;

	private float TimetoWait = 13f;

	public void SpawnObject() // This function spawns or instantiates the game object
	{
		// spawnPoints must hold at least one point, since Range(0, 0) returns 0 and that index
		// would throw.
		int spawnIndex = Random.Range(0, spawnPoints.Length); // gets the random number of the spawnPoints array wich is the transform components
		// the random number is exclusive of the max value, so it is always a valid index of the array

		Instantiate(spawnObject, spawnPoints[spawnIndex].position, Quaternion.identity); // The current spawnPoints of the array are added/instantiated
	}

	// Use this for initialization
	void Start () 
	{

		Instance = this;
		// FindGameObjectsWithTag returns only active objects, so this must run before hidestar
		// deactivates them; items spawned later are not in this array.
		star = GameObject.FindGameObjectsWithTag("ShowOnTime");
		hidestar ();
        StartCoroutine(RespawnCycle());
	}

	void Update ()
	{

	}


	// Removes the shown item after 2 seconds and spawns a new one 13 seconds later, over and over.

	public IEnumerator RespawnCycle()
	{
		i = 1;
		// i starts at 1 and only grows, so this loop runs for as long as the coroutine lives.
		while (i >= 1)
		{
			// Each cycle leaves the flag true, so the next pass only clears it without waiting;
			// one full cycle takes 2 + 13 = 15 seconds.
			if (_Destroy == false)
			{
				yield return new WaitForSeconds(sec);
				_Destroy = true;
				// Only the first active object found with this tag is removed.
				Destroy(GameObject.FindGameObjectWithTag("ShowOnTime"));

				yield return new WaitForSeconds(TimetoWait);

				SpawnObject();

			} else {

				_Destroy = false;
			}
			i++;
		}
	}

	public void showstar(){
		foreach(GameObject e in star){   //used for loop, this loop is to iterate  through gameobject array and enable it
			e.SetActive(true);
		}
	}
	public void hidestar(){
		foreach(GameObject e in star){
			e.SetActive(false);
		}
	}
	
}
