/*
 * Turns on-screen button presses into movement of the player controller found at start. The button
 * methods set the left and right flags and flip the player's facing, and FixedUpdate reads those
 * flags each physics step to push the controller's Rigidbody2D and set its Animator booleans.
 */
using UnityEngine;

public class L2TouchInput_Script : MonoBehaviour {
public float forwardSpeed = 80f;
private bool moveLeft,moveRight;
public float jForce = 700f;
public L2Dim_ControllerScript  player; 
	
private bool facingRight = true;
private bool facingLeft = false;
public static L2TouchInput_Script  Instance;

	public void Start()
	{

		  Instance = this;
		  // Found once here; if no controller exists, the Move and Stop methods below only log,
		  // and moveleft and moveright only set their flag.
		  player=(L2Dim_ControllerScript)FindObjectOfType(typeof (L2Dim_ControllerScript));

	}

void FixedUpdate() {
		if (player == null)
			return;

        L2Dim_ControllerScript.Instance.GetComponent<Animator> ().SetBool ("ground", true);

				// If both buttons are held, neither branch runs, so no force is applied and both
				// animation flags keep their last values.
				if (moveLeft && !moveRight) {
			L2Dim_ControllerScript.Instance.GetComponent<Animator> ().SetBool ("MoveLeft", true);
	
						L2Dim_ControllerScript.Instance.GetComponent<Rigidbody2D> ().AddForce (Vector2.left * forwardSpeed);
				}
				if (moveRight && !moveLeft) {
			L2Dim_ControllerScript.Instance.GetComponent<Animator> ().SetBool ("Right", true);
			L2Dim_ControllerScript.Instance.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * forwardSpeed);
				}
		
				// A zero force adds nothing, so the only effect of this branch is clearing the
				// animation flag.
				if(!moveRight){
			L2Dim_ControllerScript.Instance.GetComponent<Animator> ().SetBool ("Right", false);
			L2Dim_ControllerScript.Instance.GetComponent<Rigidbody2D> ().AddForce (Vector2.right*0f);
				}
		
		if (!moveLeft) {
					L2Dim_ControllerScript.Instance.GetComponent<Animator> ().SetBool ("MoveLeft", false);
					L2Dim_ControllerScript.Instance.GetComponent<Rigidbody2D> ().AddForce (Vector2.left*0f);
				}


		}
		
		/// <summary>
		/// Mirrors the scale of this script's own object, not the player's; the button handlers
		/// call player.Flip instead.
		/// </summary>
		public void Flip()
		{
				facingRight = !facingRight;
				facingLeft = !facingLeft;
				Vector2 theScale = transform.localScale;
				theScale.x *= -1;
				transform.localScale = theScale;
		}
	
	public void MoveMeLeft()
	{
		if (player!=null) {
					moveLeft = true;
					if (moveLeft && !facingLeft) {

							player.Flip ();
					}
			} else {
					Debug.Log ("GameOver!");
			}
	}
	public void StopMeLeft()
	{
		if (player!=null) {
				moveLeft = false;
				if (!moveLeft && !facingLeft)
				{
						player.Flip();
				}
		}else {
			Debug.Log("GameOver!");
		}
		
	}
	

	public void MoveMeRight()
	{
		if (player!=null) {
					moveRight = true;
					if (moveRight && !facingRight) {
							player.Flip ();
				
					}
		} else {	
					Debug.Log ("GameOver!");
			}
	}
	public void StopMeRight()
		{
		if (player!=null) {
			moveRight = false;
			if (!moveRight && !facingRight)
				{
					player.Flip ();
				
				}
		} else {
			Debug.Log ("GameOver!");
		}
		}
	

	public void TakeMeUp()
		{
		if (player!=null) {
				L2Dim_ControllerScript.Instance.GetComponent<Animator> ().SetBool ("ground", false);
				// Mathf.Cos works in radians, so the factor is cos(45 rad), about 0.525, which
				// gives an upward force of about 368 with the default jForce of 700.
				L2Dim_ControllerScript.Instance.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0f, Mathf.Cos (45f)) * jForce);
		} else {
				Debug.Log ("GameOver!");
		}
		}
	/////////////
public void moveleft(){
		moveLeft = true;
			// These handlers track facing only through facingRight, flipping the player when the
			// direction changes and then recording the new facing.
			if (player != null && moveLeft && facingRight) {
				player.Flip ();
				facingRight = false;
			}

	
	}

public void moveright(){
		moveRight = true;
			if (player != null && moveRight && !facingRight) {
				player.Flip ();
				facingRight = true;
			}
	}
/// <summary>
/// Stopping only clears the flag, with no flip; FixedUpdate clears the matching animation flag on
/// its next step.
/// </summary>
public void stopleft(){
				moveLeft = false;


	}
public void stopright(){
				moveRight = false;

	}
}
