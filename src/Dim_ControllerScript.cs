/*
 * Drives the player character: arrow keys and F run, jump and fire through its Rigidbody2D, and
 * the objects it touches change the score and high score. Start caches the ball scripts, turns
 * colliders on and loads the saved high score. Update handles the jump, firing and new-record
 * checks, while FixedUpdate sets ground state, velocity and facing. The trigger and collision
 * handlers run as coroutines, so a pickup can wait before asking its spawner to respawn, and a
 * ball hit can play out the death before Time.timeScale is set to 0 and the finish screen is
 * shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;
using ChartboostSDK;


public class Dim_ControllerScript : MonoBehaviour {

	public float maxspeed = 10f;
	/// <summary>
	/// Direction of the sprite; Flip keeps it in step with the sign of localScale.x.
	/// </summary>
	bool facingRight = true;
	
	Animator anim;
	
	bool grounded = false;
	public Transform groundCheck;
	/// <summary>
	/// Radius of the circle tested at groundCheck against the whatIsGround layers on each physics
	/// step.
	/// </summary>
	float groundRadius = 0.32f;
	public LayerMask whatIsGround;
	public float jForce = 700;
	/// <summary>
	/// Seconds a taken coin waits before its spawner's CoinSpawn is called.
	/// </summary>
	float sec = 2;
	/// <summary>
	/// Seconds the Power pickup keeps the balls' colliders off.
	/// </summary>
	float time = 15;
	float wait = 0.5f;

	/// <summary>
	/// Current score: +10 per coin, +50 for ShowOnTime, -5 per CoinN pickup, so it can go below
	/// zero.
	/// </summary>
	public int Sum;
	public Text countText;
	public Text countText1;
	public Text countText2;
	public GameObject Score10;
	public GameObject Score5;
	public GameObject Score50;
	
	int highscore;
	/// <summary>
	/// Each pickup tag has its own flag; OnTriggerEnter2D shows how each one alternates.
	/// </summary>
	bool _collected = false;
	bool _spawned  = false;
	bool _spawned2  = false;
	bool _spawned3  = false;
	bool _spawned4  = false;
	bool _spawned5  = false;
	public bool _nspawned = false;
	public bool _n2spawned = false;
	public bool _n3spawned = false;
	public bool _sspawned = false;
	
	bool _power = false;
	
	/// <summary>
	/// Number of negative coins taken; reaching 27 ends the run.
	/// </summary>
	public float Count = 0f;
	
	Ball_Controller_Script Ball;
	Ball2_Controller_Script Ball2;
	BallMoving_Script BallM;
	Ball2Moving_Script Ball2M;

	/// <summary>
	/// Set when a ball hit starts the death sequence; SetCountText only records a high score while
	/// it is set.
	/// </summary>
	public bool _Destroy = false;

	public GameObject bullettoright;
	public GameObject bullettoleft;
	Vector2 bulletpos;
	public float fireRate = 0.5f;
	/// <summary>
	/// Earliest Time.time at which the next shot may fire.
	/// </summary>
	float nextfire = 0f;
	/// <summary>
	/// Upward push given at death, and the seconds the death plays before the game is frozen.
	/// </summary>
	float jForceB = 250f;
	float timeB = 2.5f;
	
	/// <summary>
	/// Position captured in Start; touching a Wall puts the player back here.
	/// </summary>
	Vector3 LocalPosition;
	
	/// <summary>
	/// Static handle set in Start; the death code reaches this object's components through it.
	/// </summary>
	public static Dim_ControllerScript Instance;

	// Use this for initialization
	public void Start () {
		Instance = this;
		anim = GetComponent<Animator>();
		Sum = 0;
		gameObject.GetComponent<CircleCollider2D>().enabled = true;
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		
		GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = true;
		
		GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = false;
		
		// FindGameObjectWithTag returns only active objects, so the PowerLimit object has to be
		// active when the scene loads to be found and hidden here.
		GameObject.FindGameObjectWithTag("PowerLimit").SetActive (false);
		
		 Ball = (Ball_Controller_Script)FindObjectOfType(typeof(Ball_Controller_Script));
		 Ball2 = (Ball2_Controller_Script)FindObjectOfType(typeof(Ball2_Controller_Script));
		 BallM = (BallMoving_Script)FindObjectOfType(typeof(BallMoving_Script));
		 Ball2M = (Ball2Moving_Script)FindObjectOfType(typeof(Ball2Moving_Script));
		
		// The Power pickup turns these colliders off for a while, so Start turns them on.
		Ball.Ball.GetComponent<CircleCollider2D>().enabled = true;
		Ball2.Ball.GetComponent<CircleCollider2D>().enabled = true;
		
		BallM.GetComponent<CircleCollider2D>().enabled = true;
		Ball2M.GetComponent<CircleCollider2D>().enabled = true;

		LocalPosition = gameObject.transform.localPosition;

		// Shows the starting score; _Destroy is still false, so the record branch in SetCountText
		// is skipped.
		SetCountText ();

		// The default is the field's current value, 0 at this point, so a missing key reads as
		// zero.
		highscore = PlayerPrefs.GetInt("highscore", highscore);
		countText1.text = "HighScore:" + highscore.ToString();

		// Preloads an interstitial so one can be shown at the end of the death sequence.
		Chartboost.cacheInterstitial (CBLocation.Default);

	}
	void Update()
	{
		// GetKeyDown is true on the one frame the key goes down, so force is added once a press.
		// Mathf.Cos takes radians: Cos(45) ≈ 0.525, so about 368 a press with jForce 700.
		if (grounded && Input.GetKeyDown (KeyCode.UpArrow)) 
		{
			anim.SetBool ("Ground", false);
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, Mathf.Cos (45)) * jForce);
		}
		
		else if (gameObject.transform.position.y <= -5.8f && Sum > highscore) 
		{
			highscore = Sum;
			Audio_Script.playsound("NewHighScore");
			Audio_Script.playsound("Clap");
			UIManager.Instance.showNewHighScoreObjects();
			countText2.text = string.Empty + Sum.ToString();
			PlayerPrefs.SetInt ("highscore", highscore);
		}

		else if (Count >= 27 && Sum > highscore) 
		{
			highscore = Sum;
			Audio_Script.playsound("NewHighScore");
			Audio_Script.playsound("Clap");
			UIManager.Instance.showNewHighScoreObjects();
			countText2.text = string.Empty + Sum.ToString();
			PlayerPrefs.SetInt ("highscore", highscore);
		}
		
		else if (Input.GetKeyDown(KeyCode.F))	{
			if (Time.time > nextfire)	{
				nextfire = Time.time + fireRate;
				fire();
			}
		}
	}

	public void FixedUpdate()
	{
		// True when any collider on whatIsGround overlaps the 0.32 circle at groundCheck; Update
		// reads it before allowing a jump.
		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool ("Ground", grounded);
			
		anim.SetFloat ("verticalSpeed", GetComponent<Rigidbody2D> ().velocity.y);
		
		float move = Input.GetAxis ("Horizontal");
		
		anim.SetFloat ("Speed", Mathf.Abs (move));
			
		// Horizontal velocity comes straight from the axis (axis 1 with maxspeed 10 gives 10), and
		// vertical velocity is kept so gravity and jumps carry on.
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (move * maxspeed, GetComponent<Rigidbody2D> ().velocity.y);
			
		// Flipping and leaving a Cylinder share one else-if chain: on a step that flips, the
		// player stays parented, and it detaches on a later step that moves in the facing
		// direction.
		if (move > 0 && !facingRight) {
				Flip ();
		}
			else if (move < 0 && facingRight) {
				Flip ();
		}
		
		else if(move != 0 && transform.parent != null) {
			GetComponent<Rigidbody2D> ().isKinematic = false;
			transform.parent = null;
		}
		else if (grounded && Input.GetKey (KeyCode.UpArrow)) {
			GetComponent<Rigidbody2D> ().isKinematic = false;
			transform.parent = null;
		}
	}
	
	public void Flip()
	{
		facingRight = !facingRight;
		Vector2 theScale = transform.localScale;
		// Negating the x scale mirrors the sprite and its children.
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, so each WaitForSeconds pauses
	/// only this pickup. WaitForSeconds uses scaled time, so the waits stall while Time.timeScale
	/// is 0.
	/// </summary>
	IEnumerator OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Coin")
		{ 
			// A flag set by one pickup is cleared by the next trigger entry with the same tag, and
			// that entry scores nothing. For example, three Coin entries in a row give +10, 0 and
			// +10.
			if(!_collected)
			{
				Sum = Sum + 10;
				
				SetCountText ();
				
				_collected = true;
				
				Audio_Script.playsound("Coin");
				
				// Destroy takes effect at the end of the frame, so the position below can still be
				// read for the score popup, while SetActive(false) hides the coin right away.
				Destroy (other.gameObject);
				
				other.gameObject.SetActive(false);
				
				GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score10,0.5f);

				yield return new WaitForSeconds(sec);
				
				// Runs after the 2-second wait, so the next coin appears 2 seconds after this one
				// is taken.
				CoinP_Script.Instance.CoinSpawn();
			}
			else
			{
				_collected = false;
			}
		}
		else if (other.gameObject.tag == "CoinP2")
		{ 
			if(!_spawned)
			{
				Sum = Sum + 10;
				
				SetCountText ();
				
				_spawned = true;
				
				Audio_Script.playsound("Coin");
				
				Destroy (other.gameObject);
				
				other.gameObject.SetActive(false);
				
				GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score10,0.5f);

				yield return new WaitForSeconds(sec);
				
				CoinP2_Script.Instance.CoinSpawn();
			}
			else
			{
				_spawned = false;
			}
		}
		
		else if (other.gameObject.tag == "CoinP3")
		{ 
			if(!_spawned2)
			{
				Sum = Sum + 10;
				
				SetCountText ();
				
				_spawned2 = true;
				
				Audio_Script.playsound("Coin");
				
				Destroy (other.gameObject);
				
				other.gameObject.SetActive(false);
				
				GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score10,0.5f);

				yield return new WaitForSeconds(sec);
				
				CoinP3_Script.Instance.CoinSpawn();
			}
			else
			{
				_spawned2 = false;
			}
		}
		
		else if (other.gameObject.tag == "CoinP4")
		{ 
			if(!_spawned3)
			{
				Sum = Sum + 10;
				
				SetCountText ();
				
				_spawned3 = true;
				
				Audio_Script.playsound("Coin");
				
				Destroy (other.gameObject);
				
				other.gameObject.SetActive(false);
				
				GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score10,0.5f);

				yield return new WaitForSeconds(sec);
				
				CoinP4_Script.Instance.CoinSpawn();
			}
			else
			{
				_spawned3 = false;
			}
		}
		
		else if (other.gameObject.tag == "CoinP5")
		{ 
			if(!_spawned4)
			{
				Sum = Sum + 10;
				
				SetCountText ();
				
				_spawned4 = true;
				
				Audio_Script.playsound("Coin");
				
				Destroy (other.gameObject);
				
				other.gameObject.SetActive(false);
				
				GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score10,0.5f);

				yield return new WaitForSeconds(sec);
				
				CoinP5_Script.Instance.CoinSpawn();
			}
			else
			{
				_spawned4 = false;
			}
		}
		
		else if (other.gameObject.tag == "CoinP6")
		{ 
			if(!_spawned5)
			{
				Sum = Sum + 10;
				
				SetCountText ();
				
				_spawned5 = true;
				
				Audio_Script.playsound("Coin");
				
				Destroy (other.gameObject);
				
				other.gameObject.SetActive(false);
				
				GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score10,0.5f);

				yield return new WaitForSeconds(sec);
				
				CoinP6_Script.Instance.CoinSpawn();
			}
			else
			{
				_spawned5 = false;
			}
		}
		
		else if (other.gameObject.tag == "ShowOnTime")
		{ 
			if(!_sspawned)
			{
				Sum = Sum + 50;
				
				SetCountText ();
				
				_sspawned = true;
				
				Audio_Script.playsound("Star");
				
				// Unlike the coin branches, this one has no wait and no respawn call.
				Destroy (other.gameObject);
				
				GameObject score50 = Instantiate(Score50, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score50,0.5f);
			}
			else
			{
				_sspawned = false;
			}
		}
		
		else if(other.gameObject.tag == "CoinN1")
		{
			if (!_nspawned) 
			{
				// At Count 26 this pickup makes it 27, and after the 2-second wait the game
				// freezes and shows the finish screen.
				Sum = Sum - 5;
				Count = Count + 1;
				SetCountText ();
				_nspawned = true;
				
				Audio_Script.playsound("Bell_1_d");
				
				Destroy (other.gameObject);
				other.gameObject.SetActive (false);
				
				GameObject score5 = Instantiate (Score5, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score5,0.5f);
				
				yield return new WaitForSeconds (sec);
				
				CoinN1_Script.Instance.CoinSpawn ();
				
				// Checked after the respawn call, so even the last negative coin asks for a
				// respawn.
				if(Count >= 27)
				{
				Time.timeScale = 0f;
				Audio_Script.playsound("Gameover");
				UIManager.Instance.showFinished();
				
				GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
				}
			} 
			else 
			{
				_nspawned = false;
			}
		}
		
		else if(other.gameObject.tag == "CoinN2")
		{
			if (!_n2spawned) 
			{
				Sum = Sum - 5;
				Count = Count + 1;
				SetCountText ();
				_n2spawned = true;
				
				Audio_Script.playsound("Bell_1_d");
				
				Destroy (other.gameObject);
				other.gameObject.SetActive (false);
				
				GameObject score5 = Instantiate (Score5, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score5,0.5f);
				
				yield return new WaitForSeconds (sec);
				
				CoinN2_Script.Instance.CoinSpawn ();
				
				if(Count >= 27)
				{
				Time.timeScale = 0f;
				Audio_Script.playsound("Gameover");
				UIManager.Instance.showFinished();
				GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
				}
			} 
			else 
			{
				_n2spawned = false;
			}
		}
		
		else if(other.gameObject.tag == "CoinN3")
		{
			if (!_n3spawned) 
			{
				Sum = Sum - 5;
				Count = Count + 1;
				SetCountText ();
				_n3spawned = true;
				
				Audio_Script.playsound("Bell_1_d");
				
				Destroy (other.gameObject);
				other.gameObject.SetActive (false);
				
				GameObject score5 = Instantiate (Score5, other.gameObject.transform.position, Quaternion.identity);

				Destroy (score5,0.5f);
				
				yield return new WaitForSeconds (sec);
				
				CoinN3_Script.Instance.CoinSpawn ();
				
				if(Count >= 27)
				{
				Time.timeScale = 0f;
				
				Audio_Script.playsound("Gameover");
				
				UIManager.Instance.showFinished();
				GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
				}
				
			} 
			else 
			{
				_n3spawned = false;
			}
		}
		
		else if(other.gameObject.tag == "Power")
		{
			if (!_power) 
			{
				// The balls' colliders stay off for 15 seconds of scaled time, so a pause with
				// timeScale 0 stretches this.
				_power = true;
				
				Audio_Script.playsound("power_1_d");
				
				Destroy(other.gameObject);
				
				BallMoving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
				Ball2Moving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
				
				Ball.Ball.GetComponent<CircleCollider2D>().enabled = false;
				Ball2.Ball.GetComponent<CircleCollider2D>().enabled = false;
				
				PowerLimit.Instance.CoinSpawn();
		
				yield return new WaitForSeconds (time);
		
		
				// FindGameObjectWithTag finds only an active object, so this removes the first
				// active PowerLimit-tagged object.
				Destroy(GameObject.FindGameObjectWithTag("PowerLimit"));
				
				BallMoving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
				Ball2Moving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
				
				Ball.Ball.GetComponent<CircleCollider2D>().enabled = true;
				Ball2.Ball.GetComponent<CircleCollider2D>().enabled = true;
				
			}
			else 
			{
				_power = false;
			}
		}
		
		else if(other.gameObject.tag == "Wall")
		{
			// Assigns the saved local position as a world position; the two are the same when the
			// player had no parent at Start.
			gameObject.transform.position = LocalPosition;
		}
		
	}
	
	/// <summary>
	/// Runs on every physics step while touching; as a coroutine, the death below waits timeB
	/// seconds without blocking play.
	/// </summary>
	IEnumerator OnCollisionStay2D(Collision2D other)
	{
		if (other.gameObject.tag == "Ball") 
		
		{			
			// The first ball contact starts the death sequence; a later call while the flag is set
			// clears it instead.
			if (!_Destroy ) 
			{
				_Destroy = true;

				Audio_Script.playsound("collision");
				
				Dim_ControllerScript.Instance.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,1) * jForceB);
				
				Dim_ControllerScript.Instance.GetComponent<Animator>().SetBool("Die", true);
				
				// With both colliders off, the player touches nothing after the 250 upward push
				// and falls.
				Dim_ControllerScript.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
				Dim_ControllerScript.Instance.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				
				Audio_Script.playsound("Die");
			
				yield return new WaitForSeconds (timeB);
				
				// Destroy is deferred to the end of the frame, so the lines after it still run on
				// this step.
				Destroy (gameObject);
				
				GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = false;
				
				Time.timeScale = 0f;
				
				UIManager.Instance.showFinished();
				
				// Called after _Destroy is set, so at death SetCountText saves a new record.
				SetCountText ();
				
				PaperPlaneTools.RateBox.Instance.Show();
				
				// Shows the ad cached in Start, but only if one has loaded.
				if (Chartboost.hasInterstitial(CBLocation.Default) ) {
					Chartboost.showInterstitial(CBLocation.Default);
				}
			} 
			else
			{
				_Destroy = false;
			}

		}
		
		else if(other.transform.tag == "Cylinder")
		{
			// As a child of the Cylinder, the player moves with it; OnCollisionExit2D or
			// horizontal input in FixedUpdate clears the parent.
			transform.parent = other.transform;
		}
	}
	
	void OnCollisionExit2D(Collision2D coll)
	{      
	
       	if(coll.transform.tag == "Cylinder")
		{
	        transform.parent = null;
	    }
	}
	
	/// <summary>
	/// Refreshes the score label on every change. The record branch needs _Destroy, so it never
	/// fires during play; records set while alive are saved by the fall and Count checks in Update.
	/// </summary>
	public void SetCountText()
	{
		countText.text = "Score:" + Sum.ToString(); 

		if (Sum > highscore && _Destroy) 
		{
			highscore = Sum;
			
			Audio_Script.playsound("NewHighScore");
			
			Audio_Script.playsound("Clap");
			
			UIManager.Instance.showNewHighScoreObjects();
			
			countText2.text = string.Empty + Sum.ToString();
			
			PlayerPrefs.SetInt ("highscore", highscore);
		}
	}
	
	public void fire()	{
		
		Audio_Script.playsound("Bullet");
		
	 	bulletpos = transform.position;

		// A shot spawns 0.5 ahead of the player on the facing side and 0.1 below it, and each
		// clone is removed after 2 seconds.
		if (facingRight)
		{
					 	
		bulletpos += new Vector2(0.5f,-0.1f);
	 	
	 	GameObject clone = Instantiate(bullettoright, bulletpos, Quaternion.identity);
	 	
	 	Destroy(clone, 2.0f);
	 	}
	 	
	 	else
	 	{
	 	
	 	bulletpos += new Vector2(-0.5f,-0.1f);
	 	
	 	GameObject clone = Instantiate(bullettoleft, bulletpos, Quaternion.identity);
	 	
	 	Destroy(clone, 2.0f);
	 	}
	}
}
