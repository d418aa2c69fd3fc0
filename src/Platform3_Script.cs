/*
 * Sends the platform to and fro along x at speed units per second over the narrow band between -1
 * and -0.5, reversing at each edge.
 */
using UnityEngine;

public class Platform3_Script : MonoBehaviour {
	
	public float Count;
	private bool dirRight = true;
	
	public float speed = 1f;
	
	// Update is called once per frame
	void Update () {
		
		
		if (dirRight)
			transform.Translate(Vector2.right * speed * Time.deltaTime);
		else
			transform.Translate(-Vector2.right * speed * Time.deltaTime);
		if (transform.position.x>=-0.5f)
			
			dirRight = false;
		
		if (transform.position.x<=-1f)
			
			dirRight = true;
	}
}
