using UnityEngine;

public class Explosion : MonoBehaviour
{
	void Start ()
		{



		}
	
		// Update is called once per frame
	void Update ()
		{
				// Searched every frame; throws when no active object is tagged "Ball".
				transform.position = GameObject.FindGameObjectWithTag ("Ball").transform.position;
		}
}
