/*
 * Turns on-screen button presses into movement for a Challenge_DimController. The press and
 * release handlers only set the moveLeft and moveRight flags, and may call the player's Flip.
 * FixedUpdate reads those flags on every physics step to set Animator bools and push the
 * Rigidbody2D sideways. TakeMeUp applies a one-off upward force. Start must run first, because it
 * stores the static Instance and finds the player. Until a player is found, every handler either
 * does nothing or logs "GameOver!".
 */
using UnityEngine;

public class Challenge_TouchInputScript : MonoBehaviour
{
    /// <summary>
    /// Held-button flags written by the Move and Stop handlers and read in FixedUpdate. When both
    /// are true, neither sideways force is applied and the Animator bools stay as they were.
    /// </summary>
    private bool moveLeft;
    private bool moveRight;
    /// <summary>
    /// These facing flags change only through this script's Flip or through moveleft and moveright,
    /// never through the capitalized handlers.
    /// </summary>
    private bool facingRight = true;
    private bool facingLeft;
    public Challenge_DimController player;
    public static Challenge_TouchInputScript Instance;
    public float forwardSpeed = 80f;
    public float jForce = 350f;

    public void Start()
    {
        Instance = this;
        player = (Challenge_DimController)FindObjectOfType(typeof(Challenge_DimController));
    }

    void FixedUpdate()
    {
        if (player == null)
            return;
        // This is reset on every physics step, so the false written by TakeMeUp lasts at most
        // until the next FixedUpdate.
        Challenge_DimController.Instance.GetComponent<Animator>().SetBool("ground", true);

        if (moveLeft && !moveRight)
        {
            Challenge_DimController.Instance.GetComponent<Animator>().SetBool("MoveLeft", true);
            // Force is added on each physics step while the flag stays set, so velocity keeps
            // growing unless something else opposes it.
            Challenge_DimController.Instance.GetComponent<Rigidbody2D>().AddForce(Vector2.left * forwardSpeed);
        }

        if (moveRight && !moveLeft)
        {
            Challenge_DimController.Instance.GetComponent<Animator>().SetBool("Right", true);
            Challenge_DimController.Instance.GetComponent<Rigidbody2D>().AddForce(Vector2.right * forwardSpeed);
        }

        if (!moveRight)
        {
            Challenge_DimController.Instance.GetComponent<Animator>().SetBool("Right", false);
            Challenge_DimController.Instance.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 0);
        }

        if (!moveLeft)
        {
            Challenge_DimController.Instance.GetComponent<Animator>().SetBool("MoveLeft", false);
            Challenge_DimController.Instance.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 0);
        }
    }

    public void Flip()
    {
        // Both flags toggle together, so from the starting state (right true, left false) one call
        // gives right false and left true.
        facingRight = !facingRight;
        facingLeft = !facingLeft;
        Vector2 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    public void MoveMeLeft()
    {
        if (player != null)
        {
            moveLeft = true;
            if (moveLeft == true && facingLeft == false)
            {
                player.Flip();

            }
        }
        else
            Debug.Log("GameOver!");
    }

    public void StopMeLeft()
    {
        if (player != null)
        {
            moveLeft = false;
            if (moveLeft == false && facingLeft == false)
            {
                player.Flip();

            }
        }
        else
            Debug.Log("GameOver!");
    }

    public void MoveMeRight()
    {
        if (player != null)
        {
            moveRight = true;
            if (moveRight == true && facingRight == false)
            {
                player.Flip();

            }
        }
        else
            Debug.Log("GameOver!");
    }

    public void StopMeRight()
    {
        if (player != null)
        {
            moveRight = false;
            if (moveRight == false && facingRight == false)
            {
                player.Flip();

            }
        }
        else
            Debug.Log("GameOver!");
    }

    public void TakeMeUp()
    {
        if (player != null)
        {
            Challenge_DimController.Instance.GetComponent<Animator>().SetBool("ground", false);
            // Mathf.Cos takes radians, so the factor is cos of 45 radians, about 0.525. With
            // jForce 350, each call pushes about 184 upward.
            Challenge_DimController.Instance.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Mathf.Cos(45)) * jForce);
        }
        else
            Debug.Log("GameOver!");
    }

    public void moveleft()
    {
        moveLeft = true;
        // This flips only when turning away from right, and it records facingRight as false, so
        // holding or pressing left again does not flip a second time.
        if (player != null && moveLeft && facingRight)
        {
            player.Flip();
            facingRight = false;
        }
    }

    public void moveright()
    {
        moveRight = true;
        if (player != null && moveRight && !facingRight)
        {
            player.Flip();
            facingRight = true;
        }
    }

    /// <summary>
    /// Releasing only clears the flag. Unlike StopMeLeft, there is no null check and no flip.
    /// </summary>
    public void stopleft()
    {
        moveLeft = false;
    }
    public void stopright()
    {
        moveRight = false;
    }
}
