/*
 * Moves the object back and forth along x between -5.6 and 5.6, and raises its speed in steps as
 * Count accumulates elapsed seconds.
 */
using UnityEngine;

public class Cylinder_Script2 : MonoBehaviour {
    public float Count;
    bool dirRight = true;
    public float speed = 1.5f;
   
    // Update is called once per frame
    void Update()
    {
        if (dirRight)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        else
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);

        }

        if (transform.position.x >= 5.6f)
        {
            dirRight = false;
        }
        if (transform.position.x <= -5.6)
        {
            dirRight = true;
        }

    }

    private void FixedUpdate()
    {
        // Count grows by the physics step time on each call, so it tracks seconds. Because it is
        // public, a preset starting value skips ahead to a later stage.
        Count += 1 * Time.deltaTime;
        // Later thresholds overwrite earlier ones, so at Count 300 the speed is set to 1.8 and
        // then to 2.
        if (Count >= 60)
        {
            speed = 1.8f;
        }

        if (Count >= 300)
        {
            speed = 2f;
        }

        if (Count >= 600)
        {
            speed = 2.2f;
        }

        if (Count >= 900)
        {
            speed = 2.5f;
        }
    }
}
