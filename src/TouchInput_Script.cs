/*
 * Maps on-screen button events to movement of the main player controller. Press and release
 * handlers set moveLeft and moveRight, which FixedUpdate turns into sideways force and animator
 * flags on every physics step. The capitalised handlers flip the player when pressed and again
 * when released. The lowercase ones flip only when the facing changes. TakeMeUp gives a single
 * upward push.
 */
using UnityEngine;

public class TouchInput_Script : MonoBehaviour
{
	private bool moveLeft;
	private bool moveRight;
	
	public float forwardSpeed = 80f;
	public float jForce = 350f;
	public Dim_ControllerScript player;
	private bool facingRight = true;
	private bool facingLeft = false;
	public static TouchInput_Script Instance;
	public void Start() {
	Instance = this;
		player = (Dim_ControllerScript) FindObjectOfType(typeof(Dim_ControllerScript));
	}
	
	void FixedUpdate()
	{
		// Only this check uses the player reference from Start; every force and animator call goes
		// through Dim_ControllerScript.Instance.
		if (player == null)
			return;
	
		Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("ground", true);
		// Pressing left and right together cancels both branches, so no sideways force is applied.
		if( moveLeft && !moveRight )
        {
	    	Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("MoveLeft", true);
	    	Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.left * forwardSpeed);
        }
		if( moveRight && !moveLeft )
        {
	    	Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("Right", true);
	    	Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.right * forwardSpeed);
        }
		if( !moveRight )
		{
			Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("Right", false);
			Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.right * 0);
		}
		if( !moveLeft )
		{
			Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("MoveLeft", false);
			Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.left * 0);
		}
		   
	}
	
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

		if (player != null) {

			
			moveLeft = true;
			// facingLeft is toggled only by this class's Flip, never by player.Flip, so each press
			// flips the player and StopMeLeft undoes it on release.
			if( moveLeft && !facingLeft)
			{
		
				player.Flip();
				
			}
			
       	} else {
			Debug.Log("GameOver!");
		}
	}


	public void StopMeLeft()
	{
		
		if (player != null) {



				
			moveLeft = false;
			if( !moveLeft && !facingLeft)
			{
				
				player.Flip();
				
			}
		} else {
			Debug.Log("GameOver!");
				
		}
		
	}


	public void MoveMeRight()
	{
		if (player != null) {

	
				
			moveRight = true;
			if( moveRight && !facingRight)
			{
			
				player.Flip();
				
			}
		} else {
			Debug.Log("GameOver!");
		}
	}
	
	
	public void StopMeRight()
	{
		
		if (player != null) {



				
			moveRight = false;
			if( !moveRight && !facingRight)
			{
				
				player.Flip();
				
			}
		} else {
			Debug.Log("GameOver!");
				
		}
		
	}


	public void TakeMeUp()
	{
		
		if (player != null) {
			Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("ground", false);
			// Cos(45f) is in radians, about 0.525, so with jForce 350 the upward push is roughly
			// 184.
			Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(new Vector2(0f, Mathf.Cos(45f)) * jForce);


		} else {
			Debug.Log("GameOver!");
				
		}
		
	}

	public void moveleft() {

		moveLeft = true;
		// Flips only when the player was facing right, then stores the new facing so holding or
		// repeating left does not flip again.
		if( player != null && moveLeft && facingRight)
		{
			
			player.Flip();
			facingRight = false;
			
		}
	}
	
	public void moveright() {

		moveRight = true;
		if( player != null && moveRight && !facingRight)
		{
			
			player.Flip();
			facingRight = true;
			
		}
	}
	
	/// <summary>
	/// Only clears the flag; the player keeps facing the last direction pressed.
	/// </summary>
	public void stopleft() {
		
		
		moveLeft = false;
	}
	
	
	public void stopright() {
					
		
		moveRight = false;
	}

}
