/*
 * Turns on-screen button events into movement for the level's player controller. The handlers set
 * moveLeft and moveRight, and FixedUpdate pushes the player sideways and sets the animator flags
 * on each physics step while a flag holds. The capitalised handlers flip the player on both press
 * and release. The lowercase ones track facingRight and flip only when the direction changes.
 * TakeMeUp gives one upward push.
 */
using UnityEngine;

public class L3TouchInput_Script : MonoBehaviour
{
	private bool moveLeft;
	private bool moveRight;
	
	public float forwardSpeed = 20f;
	public float jForce = 60f;
	public L3Dim_ControllerScript player;
	private bool facingRight = true;
	private bool facingLeft = false;
	public static L3TouchInput_Script Instance;
	public void Start() {
		Instance = this;
		player = (L3Dim_ControllerScript) FindObjectOfType(typeof(L3Dim_ControllerScript));
	}
	
	void FixedUpdate()
	{
		// The forces and animator flags go through the controller's static Instance; only this
		// null check uses the reference found in Start.
		if (player == null)
			return;
		
		L3Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("ground", true);
		// Holding both directions adds no sideways force, since each branch needs the other flag
		// off.
		if( moveLeft && !moveRight )
		{
			L3Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("MoveLeft", true);
			L3Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.left * forwardSpeed);
		}
		if( moveRight && !moveLeft )
		{
			L3Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("Right", true);
			L3Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.right * forwardSpeed);
		}
		if( !moveRight )
		{
			L3Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("Right", false);
			L3Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.right * 0);
		}
		if( !moveLeft )
		{
			L3Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("MoveLeft", false);
			L3Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(Vector2.left * 0);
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
			// facingLeft changes only in this class's own Flip, never in player.Flip, so this test
			// stays true and every press flips the player; StopMeLeft flips it back on release.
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
			L3Dim_ControllerScript.Instance.GetComponent <Animator>().SetBool ("ground", false);
			// Mathf.Cos takes radians, so Cos(45f) is about 0.525 and the push is about 0.525 × 60
			// = 31.5 straight up.
			L3Dim_ControllerScript.Instance.GetComponent <Rigidbody2D>().AddForce(new Vector2(0f, Mathf.Cos(45f)) * jForce);
			
			
		} else {
			Debug.Log("GameOver!");
			
		}
		
	}
	
	public void moveleft() {
		
		moveLeft = true;
		// Flips only when turning from right to left, then records the new facing so repeated
		// presses do nothing.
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
	/// Release clears the flag without flipping, so the player keeps facing the last direction
	/// pressed.
	/// </summary>
	public void stopleft() {
		
		
		moveLeft = false;
	}
	
	
	public void stopright() {
		
		
		moveRight = false;
	}
	
}
