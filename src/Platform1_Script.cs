/*
 * Moves the platform back and forth along x at speed units per second, turning left once x reaches
 * -3.55 and right once it falls to -6.
 */
using UnityEngine;

public class Platform1_Script : MonoBehaviour {
	
	public float Count;
	private bool dirRight = true;
	
	public float speed = 1f;
	
	// Update is called once per frame
	void Update () {
		
		
		if (dirRight)
			transform.Translate(Vector2.right * speed * Time.deltaTime);
		else
			transform.Translate(-Vector2.right * speed * Time.deltaTime);
		if (transform.position.x>=-3.55f)
			
			dirRight = false;
		
		if (transform.position.x<=-6f)
			
			dirRight = true;
	}
}
