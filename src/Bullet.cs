using UnityEngine;

public class Bullet : MonoBehaviour {

    public float Bullet_Forward_Force=10.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Moves along the object's own up axis, in units per second at any frame rate.
        transform.Translate(Vector2.up * Bullet_Forward_Force * Time.deltaTime);
	
	}
}
