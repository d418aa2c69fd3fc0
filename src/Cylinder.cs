/*
 * Moves the object back and forth along x between -2.7 and 2.7, and raises its speed in steps as
 * elapsed time accumulates in Count.
 */
using UnityEngine;

public class Cylinder : MonoBehaviour
{
    public float Count;
    bool dirRight = true;
    public float speed = 0.8f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (dirRight)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        else
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);

        }

        // The reversal is checked after the move, so the object can pass 2.7 by up to one frame's
        // step before it turns.
        if (transform.position.x >= 2.7f)
        {
           dirRight = false;
        }
        if (transform.position.x <= -2.7)
        {
            dirRight = true;
        }
        
    }

    private void FixedUpdate()
    {
        Count += 1 * Time.deltaTime;
        // The checks run in ascending order and the last one met wins, so at Count 650 the speed
        // ends at 1.4.
        if (Count >= 60)
        {
            speed = 1f;
        }

        if (Count >= 300)
        {
            speed = 1.2f;
        }

        if (Count >= 600)
        {
            speed = 1.4f;
        }

        if (Count >= 900)
        {
            speed = 1.8f;
        }
    }
}
