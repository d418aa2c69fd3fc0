using UnityEngine;

public class Bullet2 : MonoBehaviour {

    public float Bullet_Forward_Force = 10.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Local right axis; at speed 10 this moves ten units per second.
        transform.Translate(Vector2.right * Bullet_Forward_Force * Time.deltaTime);
	}
}
