using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using PaperPlaneTools;
using ChartboostSDK;

/// <summary>
/// Player controller for this level: movement, jumping, firing, scoring for coins and stars, the
/// shield pickup, and game over on touching a ball. Start sets Instance, which the ball-hit
/// coroutine uses for its own components.
/// </summary>
public class L3Dim_ControllerScript : MonoBehaviour
{
    private Animator anim;
    private bool grounded;
    public Transform groundCheck;
    public LayerMask whatIsGround;
    public int Sum;
    public Text countText;
    public Text countText2;
    public Text countText3;
    public float maxspeed = 10;
    public float jForce = 700;
    private bool facingRight = true;
    public GameObject Score10;
    public GameObject Score5;
    public GameObject Score50;
    /// <summary>
    /// Radius of the overlap circle at groundCheck. Only colliders on the whatIsGround layers count
    /// as ground.
    /// </summary>
    private float groundRadius = 0.32f;
    /// <summary>
    /// Seconds between collecting a coin and asking its spawner for a replacement.
    /// </summary>
    private float sec = 2.0f;
    private int highscore;
    private bool _collected;
    private bool _spawned;
    private bool _spawned2;
    private bool _spawned3;
    private bool _spawned4;
    private bool _spawned5;
    public bool _nspawned;
    public bool _n2spawned;
    public bool _n3spawned;
    public bool _n4spawned;
    public bool _sspawned;
    private bool _power;
    private float time = 15; // for time interval
    private float wait = 0.5f; //time to wait after a ball touches the player
    private float timeB = 2.5f; //duration of animation "die"
    private float jForceB = 250; //jump after touched with a ball
    /// <summary>
    /// Bad coins touched so far. Reaching 18 ends the game, and Update then saves Sum as the best
    /// score if it is higher.
    /// </summary>
    public float Count;
    /// <summary>
    /// Set while a ball hit is being handled. SetCountText records a new best score only while this
    /// is true.
    /// </summary>
    public bool _Destroy;
    private L3Enemy1_Controller_Script Ball;
    private L3Enemy2_Controller_Script Ball2;
    private L3Ball1_Controller_Script L3Ball1C;
    private L3Ball2_Controller_Script L3Ball2C;
    private L3Enemy1_Script BallM;
    private L3Enemy2_Script Ball2M;
    private L3Ball1Moving_Script L3Ball1M;
    private L3Ball2Moving_Script L3Ball2M;
    private Vector3 LocalPosition;
    public GameObject bullettoright;
    public GameObject bullettoleft;
    private Vector2 bulletpos;
    public float fireRate = 0.5f;
    /// <summary>
    /// Time.time before which F does not fire. With fireRate 0.5 that allows at most two shots per
    /// second.
    /// </summary>
    private float nextfire;

    public static L3Dim_ControllerScript Instance;

    /// <summary>
    /// All eight ball colliders and both player colliders start enabled, so balls can hit the
    /// player from the first frame.
    /// </summary>
    public void Start()    //ball instantiaction and disabling for corresponding collisions
    {
      Instance = this;
      anim = GetComponent<Animator>();
      Sum = 0;
      gameObject.GetComponent<CircleCollider2D>().enabled = true;
      gameObject.GetComponent<BoxCollider2D>().enabled = true;
      GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = true; //activate closing window corresponding to "pause" button widget
      GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = false; //deactivate maximum "negative coins" message
      // FindGameObjectWithTag finds only active objects, so PowerLimit must be active in the scene
      // at load or this line throws.
      GameObject.FindGameObjectWithTag("PowerLimit").SetActive(false); //deactivate maximum "power" message
      Ball = (L3Enemy1_Controller_Script)FindObjectOfType(typeof(L3Enemy1_Controller_Script));
      Ball2 = (L3Enemy2_Controller_Script)FindObjectOfType(typeof(L3Enemy2_Controller_Script));
      L3Ball1C = (L3Ball1_Controller_Script)FindObjectOfType(typeof(L3Ball1_Controller_Script));
      L3Ball2C = (L3Ball2_Controller_Script)FindObjectOfType(typeof(L3Ball2_Controller_Script));
      BallM = (L3Enemy1_Script)FindObjectOfType(typeof(L3Enemy1_Script));
      Ball2M = (L3Enemy2_Script)FindObjectOfType(typeof(L3Enemy2_Script));
      L3Ball1M = (L3Ball1Moving_Script)FindObjectOfType(typeof(L3Ball1Moving_Script));
      L3Ball2M = (L3Ball2Moving_Script)FindObjectOfType(typeof(L3Ball2Moving_Script));
      // Each FindObjectOfType above must find an instance, or the lines below throw.
      Ball.Ball.GetComponent<CircleCollider2D>().enabled = true;
      Ball2.Ball.GetComponent<CircleCollider2D>().enabled = true;
      L3Ball1C.Ball.GetComponent<CircleCollider2D>().enabled = true;
      L3Ball2C.Ball.GetComponent<CircleCollider2D>().enabled = true;
      BallM.GetComponent<CircleCollider2D>().enabled = true;
      Ball2M.GetComponent<CircleCollider2D>().enabled = true;
      L3Ball1M.GetComponent<CircleCollider2D>().enabled = true;
      L3Ball2M.GetComponent<CircleCollider2D>().enabled = true;
      LocalPosition = gameObject.transform.localPosition; //player localPosition
      SetCountText(); //set "coins" text
      // highscore is still 0 here, so 0 is the best score when none has been saved.
      highscore = PlayerPrefs.GetInt("L3highscore", highscore); //obtener highscore
      countText2.text ="HighScore:" + highscore; // set highscore text
      // Preloads an interstitial so one can be shown at game over.
      Chartboost.cacheInterstitial(CBLocation.Default);
    }

    void Update()
    {
      // The branches are exclusive. On a frame where the player is grounded and presses Up, the
      // best-score checks and firing are skipped.
      if (grounded && Input.GetKeyDown (KeyCode.UpArrow)) { // jump when player is grounded
          anim.SetBool ("Ground", false);
          // Mathf.Cos takes radians: Cos(45) is about 0.525, so the push is about 368 with jForce
          // 700. It is applied once a press of Up while grounded.
          GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, Mathf.Cos (45)) * jForce);
      }else if(gameObject.transform.position.y <= -5.8 && Sum > highscore)// when the player is outside range. Useful to update highscore before ball instantiate with wrong time. 
      {
          // Falling below y = -5.8 saves a higher score. Once saved, Sum no longer exceeds
          // highscore, so this runs once per new best.
          highscore = Sum;
          Audio_Script.playsound("NewHighScore");
          Audio_Script.playsound("Clap");
          UIManager.Instance.showNewHighScoreObjects();
          countText3.text = System.String.Empty + Sum;
          PlayerPrefs.SetInt("L3highscore", highscore); //Save highscore (PlayerPref)
      }else if(Count>=18 && Sum > highscore) // useful to update highscore when player wins. 
      {
          // Same save once 18 bad coins have been touched.
          highscore = Sum;
          Audio_Script.playsound("NewHighScore");
          Audio_Script.playsound("Clap");
          UIManager.Instance.showNewHighScoreObjects();
          countText3.text = System.String.Empty + Sum;
          PlayerPrefs.SetInt("L3highscore", highscore); //Save highscore (PlayerPref)
      }else if (Input.GetKeyDown(KeyCode.F) && Time.time > nextfire) { //fire when "f" key pressed
        nextfire = Time.time + fireRate;
        fire();
      }

    }

    /// <summary>
    /// Horizontal velocity is overwritten every physics step, so horizontal forces do not carry
    /// over. Vertical velocity is kept so jumps and falls continue. Example: axis 0.5 with maxspeed
    /// 10 gives 5 units/s.
    /// </summary>
    public void FixedUpdate()
    {
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
        anim.SetBool("Ground", grounded);
        anim.SetFloat("verticalSpeed", GetComponent<Rigidbody2D>().velocity.y);
        float move = Input.GetAxis("Horizontal");
        anim.SetFloat("Speed", Mathf.Abs(move));
        GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxspeed, GetComponent<Rigidbody2D>().velocity.y);

        // An axis value of 0 keeps the current facing.
        if (move > 0 && !facingRight) //change left/right of the player
            Flip();
        else if (move < 0 && facingRight)
            Flip();
    }

    /// <summary>
    /// Mirrors the sprite by negating localScale.x. facingRight also picks the bullet side in fire.
    /// </summary>
    public void Flip()
    {
        facingRight = !facingRight;
        Vector2 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    /// <summary>
    /// Unity runs this as a coroutine, so a wait delays only the rest of this call while later
    /// triggers are still handled. Each pickup tag has its own flag: an entry with the flag clear
    /// scores and sets it, and an entry with the flag set only clears it.
    /// </summary>
    IEnumerator OnTriggerEnter2D(Collider2D other)
    {
      if (other.gameObject.tag == "Coin")
      {
        if(!_collected)
        {
          Sum = Sum + 10;
          SetCountText();
          _collected = true; //useful to count only one time
          Audio_Script.playsound("Coin");
          // Destroy takes effect at the end of the frame, so other.gameObject can still be used on
          // the next lines. SetActive(false) hides it at once.
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score10 = Instantiate(Score10, other.gameObject.transform.position,Quaternion.identity);
          Destroy(score10, 0.5f);
          // WaitForSeconds uses scaled time, so this respawn never happens while Time.timeScale is
          // 0.
          yield return new WaitForSeconds(sec);
          CoinP_Script.Instance.CoinSpawn(); //Generate new "good coin" in a different platform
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
          SetCountText();
          _spawned = true; //useful to count only one time
          Audio_Script.playsound("Coin");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score10 = Instantiate(Score10, other.gameObject.transform.position,Quaternion.identity);
          Destroy(score10, 0.5f);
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
          SetCountText();
          _spawned2 = true; //useful to count only one time
          Audio_Script.playsound("Coin");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score10 = Instantiate(Score10, other.gameObject.transform.position,Quaternion.identity);
          Destroy(score10, 0.5f);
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
          SetCountText();
          _spawned3 = true; //useful to count only one time
          Audio_Script.playsound("Coin");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score10 = Instantiate(Score10, other.gameObject.transform.position,Quaternion.identity);
          Destroy(score10, 0.5f);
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
          SetCountText();
          _spawned4 = true; //useful to count only one time
          Audio_Script.playsound("Coin");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score10 = Instantiate(Score10, other.gameObject.transform.position,Quaternion.identity);
          Destroy(score10, 0.5f);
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
          SetCountText();
          _spawned5 = true; //useful to count only one time
          Audio_Script.playsound("Coin");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score10 = Instantiate(Score10, other.gameObject.transform.position,Quaternion.identity);
          Destroy(score10, 0.5f);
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
          // A star is worth 50. It is not respawned here; L3Star1 spawns stars on its own timer.
          Sum = Sum + 50;
          SetCountText();
          _sspawned = true;
          Audio_Script.playsound("Star");
          Destroy(other.gameObject);
          GameObject score50 = Instantiate(Score50, other.gameObject.transform.position,Quaternion.identity);
          Destroy(score50,0.5f);
        }
        else
        {
          _sspawned = false;
        }
      }

      else if (other.gameObject.tag == "CoinN1")
      {
        if(!_nspawned)
        {
          // A bad coin takes 5 and counts toward the limit of 18, so Sum can go negative. Example:
          // 18 bad coins and nothing else gives -90.
          Sum = Sum - 5;
          Count = Count + 1;
          SetCountText();
          _nspawned = true; //useful to count only one time
          Audio_Script.playsound("Bell_1_d");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score5 = Instantiate(Score5,other.gameObject.transform.position,Quaternion.identity);
          Destroy(score5,0.5f);
          yield return new WaitForSeconds(sec);
          CoinN1_Script.Instance.CoinSpawn();
          // Checked only after the 2 s wait, so the game ends 2 seconds after the 18th bad coin is
          // touched.
          if(Count>=18) // end game when user touch all the "bad coins"
          {
              // Timescale 0 also stalls every pending scaled wait, including coin respawns and the
              // shield timer.
              Time.timeScale = 0;
              Audio_Script.playsound("Gameover");
              UIManager.Instance.showFinished();
              GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true; //useful to let know user why the game is finished (excess of negative coins)
          }
        }
        else
        {
          _nspawned = false;
        }
      }

      else if (other.gameObject.tag == "CoinN2")
      {
        if(!_n2spawned)
        {
          Sum = Sum - 5;
          Count = Count + 1;
          SetCountText();
          _n2spawned = true;//useful to count only one time
          Audio_Script.playsound("Bell_1_d");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score5 = Instantiate(Score5,other.gameObject.transform.position,Quaternion.identity);
          Destroy(score5,0.5f);
          yield return new WaitForSeconds(sec);
          CoinN2_Script.Instance.CoinSpawn();
          if(Count>=18) // end game when user touch all the "bad coins"
          {
              Time.timeScale = 0;
              Audio_Script.playsound("Gameover");
              UIManager.Instance.showFinished();
              GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true; //useful to let know user why the game is finished (excess of negative coins)
          }
        }
        else
        {
          _n2spawned = false;
        }
      }

      else if (other.gameObject.tag == "CoinN3")
      {
        if(!_n3spawned)
        {
          Sum = Sum - 5;
          Count = Count + 1;
          SetCountText();
          _n3spawned = true;//useful to count only one time
          Audio_Script.playsound("Bell_1_d");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score5 = Instantiate(Score5,other.gameObject.transform.position,Quaternion.identity);
          Destroy(score5,0.5f);
          yield return new WaitForSeconds(sec);
          CoinN3_Script.Instance.CoinSpawn();
          if(Count>=18) // end game when user touch all the "bad coins"
          {
              Time.timeScale = 0;
              Audio_Script.playsound("Gameover");
              UIManager.Instance.showFinished();
              GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true; //useful to let know user why the game is finished (excess of negative coins)
          }
        }
        else
        {
          _n3spawned = false;
        }
      }

      else if (other.gameObject.tag == "CoinN4")
      {
        if(!_n4spawned)
        {
          Sum = Sum - 5;
          Count = Count + 1;
          SetCountText();
          _n4spawned = true;//useful to count only one time
          Audio_Script.playsound("Bell_1_d");
          Destroy(other.gameObject);
          other.gameObject.SetActive(false);
          GameObject score5 = Instantiate(Score5,other.gameObject.transform.position,Quaternion.identity);
          Destroy(score5,0.5f);
          yield return new WaitForSeconds(sec);
          CoinN4_Script.Instance.CoinSpawn();
          if(Count>=18) // end game when user touch all the "bad coins"
          {
              Time.timeScale = 0;
              Audio_Script.playsound("Gameover");
              UIManager.Instance.showFinished();
              GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true; //useful to let know user why the game is finished (excess of negative coins)
          }
        }
        else
        {
          _n4spawned = false;
        }
      }

      else if (other.gameObject.tag == "Power")
      {
        // The shield turns off the colliders of all eight balls for time (15 s), then turns them
        // back on.
        if(!_power)
        {
          _power = true; //useful to count only one time
          Audio_Script.playsound("power_1_d");
          Destroy(other.gameObject);
          // The Instance colliders here and the ones cached in Start are switched together so that
          // no ball can touch the player during the shield.
          L3Enemy1_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
          L3Enemy2_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
          L3Ball1Moving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
          L3Ball2Moving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
          Ball.Ball.GetComponent<CircleCollider2D>().enabled = false;
          Ball2.Ball.GetComponent<CircleCollider2D>().enabled = false;
          L3Ball1C.Ball.GetComponent<CircleCollider2D>().enabled = false;
          L3Ball2C.Ball.GetComponent<CircleCollider2D>().enabled = false;
          L3PowerLimit.Instance.CoinSpawn(); //useful to disable other corresponding balls to collide with player (power effect)
          yield return new WaitForSeconds(time);
          Destroy(GameObject.FindGameObjectWithTag("PowerLimit")); //power effect duration
          L3Enemy1_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
          L3Enemy2_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
          L3Ball1Moving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
          L3Ball2Moving_Script.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
          Ball.Ball.GetComponent<CircleCollider2D>().enabled = true;
          Ball2.Ball.GetComponent<CircleCollider2D>().enabled = true;
          L3Ball1C.Ball.GetComponent<CircleCollider2D>().enabled = true;
          L3Ball2C.Ball.GetComponent<CircleCollider2D>().enabled = true;//enable other corresponding balls to collide with player (back to normal)
        }
        else
        {
          _power = false;
        }
      }

      else if (other.gameObject.tag == "Wall")
      {
          gameObject.transform.position = LocalPosition; // center the player when he touches an wall to avoid getting outside the screen
      }

    }
    /// <summary>
    /// This callback fires on every physics step while touching, so the flag limits the hit to one.
    /// As a coroutine, the death sequence spans frames.
    /// </summary>
    IEnumerator OnCollisionStay2D(Collision2D other) {
        if (other.gameObject.tag == "Ball") {//if the player touches a ball
        if(!_Destroy)
        {
          _Destroy = true; //useful to count only one time
          Audio_Script.playsound("collision");
          // Small upward hop (force 250) as the die animation starts.
          Instance.GetComponent<Rigidbody2D>().AddForce( new Vector2(0, 1) * jForceB);
          Instance.GetComponent<Animator>().SetBool("Die", true); //activate animation "die"
          // With both player colliders off, no further contact callbacks arrive during the 2.5 s
          // animation.
          Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false; //avoid excess of message collisions between ball and player animation
          Instance.gameObject.GetComponent<BoxCollider2D>().enabled = false;
          Audio_Script.playsound("Die");
          yield return new WaitForSeconds (timeB);
          // Destroy is deferred to the end of the frame, so the game-over steps below still run.
          Destroy(gameObject);
          // Disabling the pause button keeps the frozen game from being resumed.
          GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = false; //disable closing window corresponding to "pause" button widget
          Time.timeScale = 0;
          UIManager.Instance.showFinished();
          RateBox.Instance.Show(); //Rate app
          if (Chartboost.hasInterstitial(CBLocation.Default)) // Interstitial (advertising)
          {
              Chartboost.showInterstitial(CBLocation.Default);
          }
        }
        else
        {
          _Destroy = false;
        }
            //game over
        }else if(other.transform.tag=="Cylinder") {
            // As a child of the Cylinder, the player moves with it until OnCollisionExit2D clears
            // the parent.
            transform.parent = other.transform; // player stops and is located on Cylinder
        }
    }
    void OnCollisionExit2D(Collision2D coll) {
        if(coll.transform.tag=="Cylinder") {
            transform.parent = null; //player starts again
        }
    }

    /// <summary>
    /// A new best is saved here only while a ball hit is in progress. The other cases are handled
    /// in Update.
    /// </summary>
    public void SetCountText()
    {
        countText.text = "Score:" + Sum.ToString(); //players score
        if(Sum > highscore && _Destroy) //if highscore is exceeded, another message appears
        {
          highscore = Sum;
          Audio_Script.playsound("NewHighScore");
          Audio_Script.playsound("Clap");
          UIManager.Instance.showNewHighScoreObjects();
          countText3.text = System.String.Empty + Sum;
          PlayerPrefs.SetInt("L3highscore", highscore);//save highscore (PlayerPref)
        }
    }
    /// <summary>
    /// Spawns the bullet 0.8 ahead and 0.25 below the player. Example: a player at (2, 1) facing
    /// right fires from (2.8, 0.75). The clone is removed after 2.5 s.
    /// </summary>
    public void fire()
    {
      Audio_Script.playsound("Bullet"); //sound
      bulletpos = transform.position;

      if(facingRight == true) //to ensure if it moving to right or left so that it will fire like a bullet
      {
        bulletpos += new Vector2(0.8f, -0.25f); //- 0.25f is to raise the y coordinate  so that there will not be firing the gun but from it position bullet is being fired .
        GameObject bulletClone = Instantiate(bullettoright, bulletpos, Quaternion.identity);//cloning bullet
        Destroy(bulletClone, 2.5f);//destroy the bullet clone after 2.5 seconds to optimize
      }
      else
      {
        bulletpos += new Vector2(-0.8f, -0.25f); //- 0.25f is to raise the y coordinate  so that there will not be firing the gun but from it position bullet is being fired .
        GameObject bulletClone = Instantiate(bullettoleft, bulletpos, Quaternion.identity);//cloning bullet
        Destroy(bulletClone, 2.5f);//destroy the bullet clone after 2.5 seconds to optimize
      }
    }
}
