using UnityEngine;

/// <summary>
/// Moves between x 4.4 and 6.2 at speed units/s. The bound is checked after the move, so the
/// platform can pass it by one frame's step.
/// </summary>
public class L3Platform2_Script : MonoBehaviour
{
    public float Count;
    private bool dirRight = true;
    public float speed = 1;

    void Update()
    {
        if (dirRight)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime); //cube moves to the right
        }
        else
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime); //cube moves to the left
        }

        if (transform.position.x >= 6.2) //maximum right position
        {
            dirRight = false;
        }

        if (transform.position.x <= 4.4) //maximum left position
        {
            dirRight = true;
        }
    }
}
