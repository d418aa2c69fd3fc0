/*
 * Drives the level's player: physics-based running, jumping and facing, firing bullets on F, and a
 * trigger coroutine that scores coins and respawns them through each spawner's singleton. The same
 * coroutine counts negative coins toward a game over at 23 and runs a timed power-up that switches
 * off enemy colliders. Contact with a Ball-tagged object plays a death sequence that freezes time
 * and shows the finished UI and an ad. Sum holds the score, and the best Sum is saved in
 * PlayerPrefs under L2highscore from Update and SetCountText. Start must run first, because it
 * fills the Animator and enemy references that the other methods use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L2Dim_ControllerScript : MonoBehaviour {

    private Animator anim;
    /// <summary>
    /// Set every physics step in FixedUpdate from the ground overlap test; Update reads it so a
    /// jump is only allowed while touching ground.
    /// </summary>
    private bool grounded;
    public Transform groundCheck;
    public LayerMask whatIsGround;
    public float maxspeed = 10f;
    private bool facingRight = true; // for change of direction....
    /// <summary>
    /// Radius of the circle tested around groundCheck; any collider on a whatIsGround layer inside
    /// it counts as ground.
    /// </summary>
    private float groundRadius = .32f;
    public float jForce = 700f;
    /// <summary>
    /// Current score: coins add 10, the ShowOnTime pickup adds 50 and negative coins take 5, so it
    /// can drop below zero.
    /// </summary>
    public int Sum;
    public Text countText;
    public Text countText2;
    public Text countText3;
    public GameObject Score10;
    public GameObject Score5;
    public GameObject Score50;
    /// <summary>
    /// Best score for this level, loaded from PlayerPrefs in Start and raised to Sum whenever a new
    /// record is written.
    /// </summary>
    private int highscore;
    /// <summary>
    /// Seconds the power-up keeps enemy colliders switched off.
    /// </summary>
    private float time = 15f;
    /// <summary>
    /// Each pickup tag has its own flag. A trigger entry with the flag clear scores and sets it,
    /// while the next entry with the same tag only clears it and scores nothing.
    /// </summary>
    private bool _collected = false;
    private bool _spawned = false;
    private bool _spawned2 = false;
    private bool _spawned3 = false;
    private bool _spawned4 = false;
    private bool _spawned5 = false;
    public bool _nspawned;
    public bool _n2spawned;
    public bool _n3spawned;
    public bool _sspawned;
    private bool _power = false;
    /// <summary>
    /// Number of negative coins touched; when it reaches 23 the level ends.
    /// </summary>
    public float Count = 0f;
    private float wait = 0.5f;
    /// <summary>
    /// Set when the death sequence starts in OnCollisionStay2D; SetCountText only records a high
    /// score while it is true.
    /// </summary>
    public bool _Destroy = false;
    /// <summary>
    /// Seconds between the hit by a Ball and the removal of the player.
    /// </summary>
    private float timeB = 2.5f;
    /// <summary>
    /// Upward force applied once at death.
    /// </summary>
    private float jForceB = 250f;
    private Enemy1_Controller_Script Ball;
    private Enemy2_Controller_Script Ball2;
    private Enemy2_Controller_Script1 Ball3;
    private Enemy1_Script BallM;
    private Enemy2_Script Ball2M;
    private Enemy2_Script1 Ball3M;
    /// <summary>
    /// Assigned in Start; the death sequence reaches the player's components through it.
    /// </summary>
    public static L2Dim_ControllerScript Instance;    
    public GameObject bullettoright;
    public GameObject bullettoleft;
    private Vector2 bulletpos;
    /// <summary>
    /// Minimum seconds between shots; nextfire holds the earliest Time.time at which F fires again.
    /// </summary>
    public float fireRate = 0.8f;
    private float nextfire;
    /// <summary>
    /// Local position captured in Start; touching a Wall assigns it back as the world position.
    /// </summary>
    private Vector3 LocalPosition;
    /// <summary>
    /// Delay before a collected coin is respawned.
    /// </summary>
    private float sec = 2f;

    public void Start()
    {
        // If several instances exist, the last Start to run owns the static reference.
        Instance = this;
        anim = GetComponent<Animator>();

        Sum = 0; //Initialize

        // Enables both player colliders, the pair the death sequence later turns off.
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = true;
        // The negative-coin game-over message stays hidden until Count reaches 23.
        GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = false;
        // FindGameObjectWithTag only returns active objects, so after this the PowerLimit object
        // can't be found by tag until an active one is spawned.
        GameObject.FindGameObjectWithTag("PowerLimit").SetActive(false);

        // FindObjectOfType returns null when no active instance exists, and the lines below
        // dereference each result, so Start fails unless all six enemy scripts are present; the
        // power-up reuses these references to toggle colliders.
        Ball = (Enemy1_Controller_Script)FindObjectOfType(typeof(Enemy1_Controller_Script));
        Ball2 = (Enemy2_Controller_Script)FindObjectOfType(typeof(Enemy2_Controller_Script));
        Ball3 = (Enemy2_Controller_Script1)FindObjectOfType(typeof(Enemy2_Controller_Script1));
        BallM = (Enemy1_Script)FindObjectOfType(typeof(Enemy1_Script));
        Ball2M = (Enemy2_Script)FindObjectOfType(typeof(Enemy2_Script));
        Ball3M = (Enemy2_Script1)FindObjectOfType(typeof(Enemy2_Script1));

        // Enables every enemy collider that the power-up may switch off.
        Ball.Ball.GetComponent<BoxCollider2D>().enabled = true;
        Ball2.Ball.GetComponent<BoxCollider2D>().enabled = true;
        Ball3.Ball.GetComponent<BoxCollider2D>().enabled = true;
        BallM.GetComponent<BoxCollider2D>().enabled = true;
        Ball2M.GetComponent<BoxCollider2D>().enabled = true;
        Ball3M.GetComponent<BoxCollider2D>().enabled = true;

        LocalPosition = gameObject.transform.localPosition;

        // Sum is 0 and _Destroy is false here, so this only writes the score label.
        SetCountText();

        // The fallback is the field's default of 0 when no record has been saved.
        highscore = PlayerPrefs.GetInt("L2highscore", highscore);
        countText2.text = "HighScore:" + highscore.ToString();

        // Caches an interstitial now so the death sequence can check hasInterstitial and show it
        // without waiting for a load.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

    }

    /// <summary>
    /// Per frame: jump input first, then the two end-of-level record checks, and firing only when
    /// none of those branches ran this frame.
    /// </summary>
    void Update()
    {

        // Mathf.Cos takes radians: Cos(45) is about 0.525, giving about 367 upward force once
        // a press.
        if (grounded && Input.GetKeyDown(KeyCode.UpArrow)) //Input.GetKey is TRUE whenever the key is held down, whereas Input.GetKeyDown is true once whenever the key is pressed.
        {
            // Clears the Ground parameter immediately so the jump animation starts before
            // FixedUpdate next recomputes grounded.
            anim.SetBool("Ground", false);

            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Mathf.Cos(45)) * jForce);
        }
        
        else if (gameObject.transform.position.y <= -5.8f && Sum > highscore)
        {
            // The player has fallen below -5.8 with a better score. Setting highscore to Sum makes
            // the condition false on the next frame, so the sounds, UI and save happen once per
            // new record. For example, Sum 120 against a saved 90 saves 120 once.
            highscore = Sum;
            Audio_Script.playsound("NewHighScore");
            Audio_Script.playsound("Clap");
            UIManager.Instance.showNewHighScoreObjects();
            countText3.text = "" + Sum.ToString();
            PlayerPrefs.SetInt("L2highscore", highscore);
        }

        else if (Count >= 23f && Sum > highscore)
        {
            // Same record path for the negative-coin game over, checked as soon as Count reaches
            // 23, while the game-over screen itself waits for the coin respawn delay.
            highscore = Sum;
            Audio_Script.playsound("NewHighScore");
            Audio_Script.playsound("Clap");
            UIManager.Instance.showNewHighScoreObjects();
            countText3.text = "" + Sum.ToString();
            PlayerPrefs.SetInt("L2highscore", highscore);
        }

        else
        {
            // Example: a press at Time.time 3.0 sets nextfire to 3.8, so presses before then are
            // ignored.
            if (Input.GetKeyDown(KeyCode.F) && Time.time > nextfire)
            {
                nextfire = Time.time + fireRate;
                fire();
            }
        }

    }
    /// <summary>
    /// Runs each physics step: refreshes grounded, feeds the Animator, and sets horizontal velocity
    /// directly from the axis while keeping the vertical velocity from gravity and jumps.
    /// </summary>
    public void FixedUpdate()
    {
        // Unity converts the returned collider to true when one overlaps and to false when it is
        // null.
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround); //Returns Collider which you have placed as whatIsGround
        anim.SetBool("Ground", grounded);

        //false is from anim.SetBool("Ground", false); grounded will be false once you have pressed arrow key to jump
        //Now check what is vertical speed...
        anim.SetFloat("verticalSpeed", GetComponent<Rigidbody2D>().velocity.y);

        //Horizontal movement of characted....Using Axis.
        float move = Input.GetAxis("Horizontal");
        anim.SetFloat("Speed", Mathf.Abs(move));//Abs gives you the absolute value of something....

        //Apply Velocity 
        GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxspeed, GetComponent<Rigidbody2D>().velocity.y);

        // Flips only when input points against the current facing, so holding one direction does
        // not flip every step; zero input keeps the last facing.
        if (move > 0 && !facingRight)
        {
            Flip();
        }
        else if (move < 0 && facingRight)
        {
            Flip();
        }

    }

    /// <summary>
    /// Mirrors the sprite by negating the x scale. facingRight must stay in step with the scale,
    /// because fire() uses it to choose the bullet prefab and side.
    /// </summary>
    public void Flip()
    {
        facingRight = !facingRight;
        Vector2 theScale = transform.localScale;
        theScale.x *= -1;

        transform.localScale = theScale;
    }

    /// <summary>
    /// Returns IEnumerator so Unity runs it as a coroutine, letting a branch wait before
    /// respawning; each pending respawn or power-up timer keeps running while later triggers start
    /// their own.
    /// </summary>
    IEnumerator OnTriggerEnter2D(Collider2D other)
    {


        //After the Character Starts moving and hits a coin
        if (other.gameObject.tag == "Coin")
        {
            if(!_collected)
            {
                Sum = Sum + 10;
                SetCountText();

                _collected = true;
                Audio_Script.playsound("Coin");

                // Destroy is deferred to the end of the frame, so the object can still be read
                // below; SetActive(false) hides it and stops further triggers at once.
                Destroy(other.gameObject);
                other.gameObject.SetActive(false);


                // Floating score marker at the coin's spot, removed after half a second.
                GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score10, 0.5f);

                // WaitForSeconds runs on scaled time, so while Time.timeScale is 0 this wait does
                // not finish and the coin is not respawned.
                yield return new WaitForSeconds(sec);

                // The coin's own spawner, reached through its static Instance, places a new coin.
                CoinP_Script.Instance.CoinSpawn();
            }
            
            else
            {
                _collected = false;
            }

        }

        else if (other.gameObject.tag == "CoinP2")
        {
            // CoinP2 through CoinP6 repeat the Coin branch, each with its own flag and spawner.
            if (!_spawned)
            {
                Sum = Sum + 10;
                SetCountText();

                _spawned = true;
                Audio_Script.playsound("Coin");

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);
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
            if (!_spawned2)
            {
                Sum = Sum + 10;
                SetCountText();

                _spawned2 = true;
                Audio_Script.playsound("Coin");

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);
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
            if (!_spawned3)
            {
                Sum = Sum + 10;
                SetCountText();

                _spawned3 = true;
                Audio_Script.playsound("Coin");

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);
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
            if (!_spawned4)
            {
                Sum = Sum + 10;
                SetCountText();

                _spawned4 = true;
                Audio_Script.playsound("Coin");

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);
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
            if (!_spawned5)
            {
                Sum = Sum + 10;
                SetCountText();

                _spawned5 = true;
                Audio_Script.playsound("Coin");

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);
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
            if (!_sspawned)
            {
                // The ShowOnTime pickup is worth 50, is not respawned here, and is not deactivated
                // before its deferred Destroy.
                Sum = Sum + 50;
                SetCountText();

                _sspawned = true;
                Audio_Script.playsound("Star");

                Destroy(other.gameObject);

                GameObject score50 = Instantiate(Score50, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score50, 0.5f);
            }
            else
            {
                _sspawned = false;
            }
        }

        else if (other.gameObject.tag == "CoinN1")
        {
            if (!_nspawned)
            {
                // Negative coin: takes 5 points and adds one to Count.
                Sum = Sum - 5;
                Count = Count + 1f;
                SetCountText();

                _nspawned = true;
                Audio_Script.playsound("Bell_1_d"); //Custom Clip

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score5 = Instantiate(Score5, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score5, 0.5f);

                yield return new WaitForSeconds(sec);

                CoinN1_Script.Instance.CoinSpawn();

                // Checked after the respawn wait, so the 23rd negative coin ends the game about 2
                // seconds after it is touched; a timeScale of 0 freezes physics and scaled-time
                // waits.
                if (Count >= 23f)
                {
                    Time.timeScale = 0;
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

        else if (other.gameObject.tag == "CoinN2")
        {
            // CoinN2 and CoinN3 repeat the CoinN1 branch with their own flags and spawners.
            if (!_n2spawned)
            {
                Sum = Sum - 5;
                Count = Count + 1f;
                SetCountText();

                _n2spawned = true;
                Audio_Script.playsound("Bell_1_d");

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score5 = Instantiate(Score5, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score5, 0.5f);

                yield return new WaitForSeconds(sec);

                CoinN2_Script.Instance.CoinSpawn();

                if (Count >= 23f)
                {
                    Time.timeScale = 0;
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

        else if (other.gameObject.tag == "CoinN3")
        {
            if (!_n3spawned)
            {
                Sum = Sum - 5;
                Count = Count + 1f;
                SetCountText();

                _n3spawned = true;
                Audio_Script.playsound("Bell_1_d");

                Destroy(other.gameObject);
                other.gameObject.SetActive(false);

                GameObject score5 = Instantiate(Score5, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score5, 0.5f);

                yield return new WaitForSeconds(sec);

                CoinN3_Script.Instance.CoinSpawn();

                if (Count >= 23f)
                {
                    Time.timeScale = 0;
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

        else if (other.gameObject.tag == "Power")
        {
            if (!_power)
            {
                // _power stays true after the effect ends, so the next Power entry, during or
                // after the 15 seconds, only clears the flag and grants nothing.
                _power = true;
                Audio_Script.playsound("power_1_d");

                Destroy(other.gameObject);

                // Turns off the colliders of all six enemy objects. Three are reached through
                // their scripts' static Instance and three through the Ball fields found in Start.
                Enemy1_Script.Instance.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Enemy2_Script.Instance.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Enemy2_Script1.Instance.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Ball.Ball.GetComponent<BoxCollider2D>().enabled = false;
                Ball2.Ball.GetComponent<BoxCollider2D>().enabled = false;
                Ball3.Ball.GetComponent<BoxCollider2D>().enabled = false;

                // Asks L2PowerLimit to spawn its object for the duration of the effect.
                L2PowerLimit.Instance.CoinSpawn();

                // Waits the 15 seconds held in time, on scaled time.
                yield return new WaitForSeconds(time);

                // Removes the active PowerLimit-tagged object, then restores all six colliders.
                Destroy(GameObject.FindGameObjectWithTag("PowerLimit"));

                Enemy1_Script.Instance.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                Enemy2_Script.Instance.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                Enemy2_Script1.Instance.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                Ball.Ball.GetComponent<BoxCollider2D>().enabled = true;
                Ball2.Ball.GetComponent<BoxCollider2D>().enabled = true;
                Ball3.Ball.GetComponent<BoxCollider2D>().enabled = true;
            }
            else
            {
                _power = false;
            }
        }

        else if (other.gameObject.tag == "Wall")
        {
            gameObject.transform.position = LocalPosition;
        }

    }

    /// <summary>
    /// Unity calls this every physics step while contact persists, and runs it as a coroutine.
    /// </summary>
    IEnumerator OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball")
        {           
            // The flag stops the death sequence from restarting on the next contact step; the
            // colliders are disabled right after, which ends the contact.
            if (!_Destroy)
            {
                _Destroy = true;
                Audio_Script.playsound("fire");
                // Upward push of 250 and the Die animation, before the body is removed.
                Instance.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,1) * jForceB);
                Instance.GetComponent<Animator>().SetBool("Die", true);
                Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                Instance.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                
                Audio_Script.playsound("Die");

                // 2.5 seconds of death animation on scaled time before the player is removed.
                yield return new WaitForSeconds(timeB);
                
                // Destroy is deferred, so the statements after it still run in this frame.
                Destroy(gameObject);
                GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = false;
                // Freezes the game with the Pause button already disabled.
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                PaperPlaneTools.RateBox.Instance.Show();

                // Shows the ad only if the one cached in Start has loaded.
                if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
                {
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                }
                
            }
                      
            else
            {
                _Destroy = false;
            }
        }
        
        else if (other.transform.tag == "Cylinder")
        {
            // Parenting to the Cylinder makes the player follow its transform while touching it;
            // OnCollisionExit2D detaches the player again.
            transform.parent = other.transform;
        }
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.transform.tag == "Cylinder")
        {
            transform.parent = null;
        }
    }

    /// <summary>
    /// Refreshes the score label after every change to Sum. The record branch only runs once the
    /// death flag is set, and setting highscore to Sum keeps it from repeating for the same score.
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
            countText3.text = "" + Sum.ToString();
            PlayerPrefs.SetInt("L2highscore", highscore);

            

        }

    }

    /// <summary>
    /// Spawns the bullet prefab that matches facingRight, 0.8 units ahead of and 0.25 below the
    /// player, and destroys it after 2 seconds. Example: facing left at (3, 1) places it at (2.2,
    /// 0.75).
    /// </summary>
    public void fire()
    {
        Audio_Script.playsound("Bullet");
        bulletpos = transform.position;

        if (facingRight == true)
        {
            bulletpos += new Vector2(0.8f, -0.25f);
            GameObject bullet = Instantiate(bullettoright, bulletpos, Quaternion.identity);

            Destroy(bullet, 2);
        }

        else
        {
            bulletpos += new Vector2(-0.8f, -0.25f);
            GameObject bullet = Instantiate(bullettoleft, bulletpos, Quaternion.identity);

            Destroy(bullet, 2);
        }

    }

    
}
