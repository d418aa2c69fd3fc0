using UnityEngine;

/// <summary>
/// Moves between y -2.1 and -0.5 at speed units/s. The bound is checked after the move, so it can
/// pass it by one frame's step.
/// </summary>
public class L3Platform4_Script : MonoBehaviour
{
    public float Count;
    private bool dirUp = true;
    public float speed = 1;

    void Update()
    {
        if (dirUp)
        {
            transform.Translate(0, speed * Time.deltaTime, 0); //plaform moves to the up
        }
        else
        {
            transform.Translate(0, -speed * Time.deltaTime, 0); //plaform moves to the down
        }

        if (transform.position.y >= -0.5) //maximum up position
        {
            dirUp = false;
        }

        if (transform.position.y <= -2.1) //maximum down position
        {
            dirUp = true;
        }
    }
}
