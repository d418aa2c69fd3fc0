/*
 * Shuttles the platform along x at speed units per second, heading left when x reaches 5.6 and
 * heading right when it drops to 3.6.
 */
using UnityEngine;

public class Platform4_Script : MonoBehaviour {
	
	public float Count;
	private bool dirRight = true;
	
	public float speed = 1f;
	
	// Update is called once per frame
	void Update () {
		
		
		if (dirRight)
			transform.Translate(Vector2.right * speed * Time.deltaTime);
		else
			transform.Translate(-Vector2.right * speed * Time.deltaTime);
		if (transform.position.x>=5.6f)
			
			dirRight = false;
		
		if (transform.position.x<=3.6f)
			
			dirRight = true;
	}
}
