/*
 * Drives the player in challenge mode. It reads keyboard input for running, jumping and shooting,
 * and tracks score, good coins, stars and bad pickups. Each frame it decides whether the active
 * challenge is won, lost or timed out. Start caches scene objects, loads saved bests and unlock
 * counters from PlayerPrefs, unlocks challenge buttons and freezes time. Update counts down the
 * timer and checks the goals of the first challenge flag set on UI_Challenges, while the trigger
 * and collision handlers, run as coroutines, change the counters it reads. SetCountText is called
 * after counter changes to refresh the labels and save a new best for the active challenge.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using PaperPlaneTools;

/// <summary>
/// Start stores the running component in the static Instance, and the death sequence in
/// OnCollisionStay2D acts through that reference rather than through this.
/// </summary>
public class Challenge_DimController : MonoBehaviour {

    /// <summary>
    /// Horizontal speed at full axis input. FixedUpdate multiplies the Horizontal axis by it, so an
    /// axis value of 0.5 gives a velocity of 5.
    /// </summary>
    public float maxspeed = 10f;
    /// <summary>
    /// Tracks which way the sprite faces. Flip toggles it together with the x scale, and fire uses
    /// it to pick the bullet side and prefab.
    /// </summary>
    bool facingRight = true;

    Animator anim;

    /// <summary>
    /// Set each physics step by the overlap test in FixedUpdate and read by Update to allow a jump.
    /// </summary>
    bool grounded = false;
    public Transform groundCheck;
    /// <summary>
    /// Radius of the circle around groundCheck that must overlap a whatIsGround collider for the
    /// player to count as grounded.
    /// </summary>
    float groundRadius = 0.32f;
    public LayerMask whatIsGround;
    /// <summary>
    /// Jump force scale. Update multiplies it by Mathf.Cos(45), which takes radians and gives about
    /// 0.525, so 700 yields an upward force near 368.
    /// </summary>
    public float jForce = 700f;

    /// <summary>
    /// Running score: plus 10 per coin, plus 50 per star and minus 5 per bad pickup, so it can drop
    /// below zero. SetCountText compares it with the active challenge's best.
    /// </summary>
    public int Sum;
    /// <summary>
    /// BallA and BallB are reset in Start and summed in Update against the active challenge's ball
    /// goal.
    /// </summary>
    public int BallA;
    public int BallB;
    public Text countText;
    public Text countText1;
    public Text timecount;
    public Text EnemiesCountText;
    public Text CountCountText;
    public Text StarCountText;

    public GameObject Score10;
    public GameObject Score5;
    public GameObject Score50;

    /// <summary>
    /// Delay in scaled seconds between taking a coin or bad pickup and asking its spawner for a
    /// replacement.
    /// </summary>
    float sec = 2f;
    /// <summary>
    /// Length in scaled seconds of the power pickup effect, during which the ball colliders stay
    /// disabled.
    /// </summary>
    float time = 15f;
    float wait = 0.5f;
    /// <summary>
    /// Remaining challenge time. Start sets it to 120 whatever the inspector holds, and Update
    /// lowers it by Time.deltaTime while a challenge flag is set.
    /// </summary>
    public float t;

    float wtime = 5f;

    /// <summary>
    /// Used by the death sequence in OnCollisionStay2D: the player is pushed up with force 250, and
    /// the finish screen follows 2.5 scaled seconds later.
    /// </summary>
    float jForceB = 250f;
    float timeB = 2.5f;

    /// <summary>
    /// Buttons for challenges two to nine, found by tag in Start. Each is enabled when the saved
    /// counter of the challenge before it is at least 1.
    /// </summary>
    GameObject challenge2;
    GameObject challenge3;
    GameObject challenge4;
    GameObject challenge5;
    GameObject challenge6;
    GameObject challenge7;
    GameObject challenge8;
    GameObject challenge9;

    /// <summary>
    /// Saved best score per challenge. Each is loaded in Start and rewritten by SetCountText when
    /// Sum beats it.
    /// </summary>
    int highscore1;
    int highscore2;
    int highscore3;
    int highscore4;
    int highscore5;
    int highscore6;
    int highscore7;
    int highscore8;
    int highscore9;

    /// <summary>
    /// One flag per pickup kind. A pickup scores only while its flag is clear; the next trigger of
    /// that kind while the flag is set only clears it, so scoring and clearing alternate.
    /// </summary>
    bool _collected;
    bool _spawned;
    bool _spawned2;
    bool _spawned3;
    bool _spawned4;
    bool _spawned5;
    bool _nspawned;
    bool _n2spawned;
    bool _n3spawned;
    bool _sspawned;

    /// <summary>
    /// Completion counters per challenge, stored in PlayerPrefs under the same names. Each win adds
    /// one, and a value of at least 1 unlocks the next challenge button in Start.
    /// </summary>
    public int Level1;
    public int L;
    public int Level3;
    public int Level4;
    public int Level5;
    public int Level6;
    public int Level7;
    public int Level8;

    int BallCount;
    bool _power;

    /// <summary>
    /// Number of bad pickups taken. Update ends the run when it reaches the active challenge's
    /// limit, and each bad-pickup handler also checks 27 after its respawn delay.
    /// </summary>
    public float Count;
    public float countdown;

    /// <summary>
    /// Good coins and stars collected. Together with the ball sum, they must meet the active
    /// challenge's goals before Update declares a win.
    /// </summary>
    public float total;
    public float totalstar;

    Challenge_BallController Ball;
    Challenge_Ball2Controller Ball2;
    Challenge_BallMoving BallM;
    Challenge_Ball2Moving Ball2M;
    UI_Challenges challenges;

    public static Challenge_DimController Instance;

    public bool _Destroy;

    public GameObject bullettoright;
    public GameObject bullettoleft;
    /// <summary>
    /// Spawn point of the next bullet, and the earliest Time.time at which another shot is allowed.
    /// </summary>
    private Vector2 bulletpos;
    public float fireRate = 0.5f;
    private float nextfire;

    /// <summary>
    /// Particle objects tagged Parsys that were active when Start ran. Caching matters because tag
    /// lookups skip inactive objects, so after hideparticles they could not be found again.
    /// </summary>
    GameObject[] particles;
    UI_Controller UC;

    /// <summary>
    /// Position written back to the player when it touches a Wall trigger. It is read from
    /// localPosition, which matches the world position when the player has no parent at Start.
    /// </summary>
    Vector3 LocalPosition;

    /// <summary>
    /// Resets counters, caches scene references, loads saved progress and unlocks challenge
    /// buttons. It then sets Time.timeScale to 0, so nothing moves and the timer does not run until
    /// the time scale is raised again.
    /// </summary>
    public void Start()
    {


        Instance = this;
        anim = GetComponent<Animator>();

        Sum = 0;
        BallA = 0;
        BallB = 0;

        total = 0;
        totalstar = 0;

        Count = 0;

        t = 120f;

        // Turns the player's colliders and the pause button back on, since the death sequence
        // turns them off. It also hides the FakeCoinsMessage text that the loss paths show.
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = true;
        GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = false;

        // The particles must be gathered before hideparticles deactivates them, because
        // FindGameObjectsWithTag returns only active objects.
        particles = GameObject.FindGameObjectsWithTag("Parsys");
        // An active object with the PowerLimit tag must exist when Start runs, otherwise SetActive
        // is called on null.
        GameObject.FindGameObjectWithTag("PowerLimit").SetActive(false);

        hideparticles();

        // Finds the ball controllers and UI objects by type. Every later use assumes each one was
        // found.
        Ball = (Challenge_BallController)FindObjectOfType(typeof(Challenge_BallController));
        Ball2 = (Challenge_Ball2Controller)FindObjectOfType(typeof(Challenge_Ball2Controller));
        BallM = (Challenge_BallMoving)FindObjectOfType(typeof(Challenge_BallMoving));
        Ball2M = (Challenge_Ball2Moving)FindObjectOfType(typeof(Challenge_Ball2Moving));
        challenges = (UI_Challenges)FindObjectOfType(typeof(UI_Challenges));
        UC = (UI_Controller)FindObjectOfType(typeof(UI_Controller));

        // Turns the four ball colliders on; these are the same colliders the power pickup switches
        // off for its duration.
        Ball.Ball.GetComponent<CircleCollider2D>().enabled = true;
        Ball2.Ball.GetComponent<CircleCollider2D>().enabled = true;
        BallM.GetComponent<CircleCollider2D>().enabled = true;
        Ball2M.GetComponent<CircleCollider2D>().enabled = true;

        LocalPosition = gameObject.transform.localPosition;

        challenge2 = GameObject.FindGameObjectWithTag("Level2");
        challenge3 = GameObject.FindGameObjectWithTag("Level3");
        challenge4 = GameObject.FindGameObjectWithTag("Level4");
        challenge5 = GameObject.FindGameObjectWithTag("Level5");
        challenge6 = GameObject.FindGameObjectWithTag("Level6");
        challenge7 = GameObject.FindGameObjectWithTag("Level7");
        challenge8 = GameObject.FindGameObjectWithTag("Level8");
        challenge9 = GameObject.FindGameObjectWithTag("Level9");

        SetCountText();

        // The second argument is used only when the key is absent. Since the fields are still 0
        // here, a missing key loads 0.
        highscore1 = PlayerPrefs.GetInt("highscore1", highscore1);
        highscore2 = PlayerPrefs.GetInt("highscore2", highscore2);
        highscore3 = PlayerPrefs.GetInt("highscore3", highscore3);
        highscore4 = PlayerPrefs.GetInt("highscore4", highscore4);
        highscore5 = PlayerPrefs.GetInt("highscore5", highscore5);
        highscore6 = PlayerPrefs.GetInt("highscore6", highscore6);
        highscore7 = PlayerPrefs.GetInt("highscore7", highscore7);
        highscore8 = PlayerPrefs.GetInt("highscore8", highscore8);
        highscore9 = PlayerPrefs.GetInt("highscore9", highscore9);

        Level1 = PlayerPrefs.GetInt("Level1", Level1);
        L = PlayerPrefs.GetInt("L", L);
        Level3 = PlayerPrefs.GetInt("Level3", Level3);
        Level4 = PlayerPrefs.GetInt("Level4", Level4);
        Level5 = PlayerPrefs.GetInt("Level5", Level5);
        Level6 = PlayerPrefs.GetInt("Level6", Level6);
        Level7 = PlayerPrefs.GetInt("Level7", Level7);
        Level8 = PlayerPrefs.GetInt("Level8", Level8);

        // Unlock chain: each saved completion counter at or above 1 enables the next challenge's
        // button and paints its image full white and opaque. For example, Level1 = 1 unlocks the
        // button tagged Level2.
        if (PlayerPrefs.GetInt("Level1", Level1) >= 1)
        {
            challenge2.GetComponent<Button>().enabled = true;
            challenge2.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        if (PlayerPrefs.GetInt("L", L) >= 1)
        {
            challenge3.GetComponent<Button>().enabled = true;
            challenge3.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        if (PlayerPrefs.GetInt("Level3", Level3) >= 1)
        {
            challenge4.GetComponent<Button>().enabled = true;
            challenge4.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        if (PlayerPrefs.GetInt("Level4", Level4) >= 1)
        {
            challenge5.GetComponent<Button>().enabled = true;
            challenge5.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        if (PlayerPrefs.GetInt("Level5", Level5) >= 1)
        {
           challenge6.GetComponent<Button>().enabled = true;
            challenge6.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        if (PlayerPrefs.GetInt("Level6", Level6) >= 1)
        {
            challenge7.GetComponent<Button>().enabled = true;
            challenge7.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        if (PlayerPrefs.GetInt("Level7", Level7) >= 1)
        {
             challenge8.GetComponent<Button>().enabled = true;
            challenge8.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        if (PlayerPrefs.GetInt("Level8", Level8) >= 1)
        {
           challenge9.GetComponent<Button>().enabled = true;
            challenge9.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }


        Time.timeScale = 0;
    }


    /// <summary>
    /// Handles jump and shoot input, then runs the win, loss and timer logic for the first
    /// challenge flag on UI_Challenges that is true, checked in order one to nine.
    /// </summary>
    void Update()
    {

        // A jump and a shot cannot start in the same frame: while grounded, pressing Up takes the
        // jump branch and F is ignored for that frame.
        if (grounded && Input.GetKeyDown(KeyCode.UpArrow)) {
            anim.SetBool("Ground", false);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Mathf.Cos(45)) * jForce);
        } else if (Input.GetKeyDown(KeyCode.F) && Time.time > nextfire) {
            nextfire = Time.time + fireRate;
            fire();
        }

         // Every challenge branch follows the same pattern with larger goals. For challenge n, the
         // ball sum must reach 5n, coins 3n+2 and stars 2n; challenge 3, for example, needs 15, 11
         // and 6. The Count loss limit applies only while the ball goal is unmet.
         if (challenges.Challenge1)
        {
            // The timer falls by frame time scaled by timeScale. The int cast truncates, so 119.7
            // shows as 119.
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            // BallCount must be set before SetCountText, which prints it in the ball label.
            BallCount = BallA + BallB;
            SetCountText();

            // Reaching the ball goal with too few coins or stars does nothing. The run then goes
            // on until the timer or another handler ends it, because the Count check below is
            // skipped.
            if (BallA + BallB >= 5)
            {
                if (total >= 5 && totalstar >= 2)
                {
                    // Win: increments and saves the counter that unlocks the next challenge, marks
                    // the UI as complete, and shows the completion objects and the cached
                    // particles.
                    Level1 = Level1 + 1;
                    PlayerPrefs.SetInt("Level1", Level1);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();
                   

                    SetCountText();

                    // Reads the best back after SetCountText, which may have just saved Sum as the
                    // new best, so the label shows the updated value.
                    highscore1 = PlayerPrefs.GetInt("highscore1", highscore1);
                    countText1.text = "Best:" + (highscore1.ToString());

                     // Deactivating the player stops further Update calls, so the win block runs
                     // once. The timeout check below still runs in this frame.
                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 24)
            {
                // Loss by bad pickups freezes time, shows the finish screen and enables the
                // FakeCoinsMessage text. The limit shrinks from 24 in challenge one to 9 in
                // challenges eight and nine.
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        } else if (challenges.Challenge2)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge two needs 10 balls, 8 coins and 4 stars to win, and ends at 21 bad
            // pickups.
            if (BallA + BallB >= 10)
            {
                if (total >= 8 && totalstar >= 4)
                {
                    L = L + 1;
                    PlayerPrefs.SetInt("L", L);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();


                    SetCountText();
                    highscore2 = PlayerPrefs.GetInt("highscore2", highscore2);
                    countText1.text = "Best:" + (highscore2.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 21)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }
        else if (challenges.Challenge3)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge three needs 15 balls, 11 coins and 6 stars, and ends at 18 bad pickups.
            if (BallA + BallB >= 15)
            {
                if (total >= 11 && totalstar >= 6)
                {
                    Level3 = Level3 + 1;
                    PlayerPrefs.SetInt("Level3", Level3);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();


                    SetCountText();
                    highscore3 = PlayerPrefs.GetInt("highscore3", highscore3);
                    countText1.text = "Best:" + (highscore3.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 18)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }
        else if (challenges.Challenge4)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge four needs 20 balls, 14 coins and 8 stars, and ends at 15 bad pickups.
            if (BallA + BallB >= 20)
            {
                if (total >= 14 && totalstar >= 8)
                {
                    Level4 = Level4 + 1;
                    PlayerPrefs.SetInt("Level4", Level4);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();


                    SetCountText();
                    showparticles();
                    highscore4 = PlayerPrefs.GetInt("highscore4", highscore4);
                    countText1.text = "Best:" + (highscore4.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 15)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }
        else if (challenges.Challenge5)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge five needs 25 balls, 17 coins and 10 stars, and also ends at 15 bad
            // pickups.
            if (BallA + BallB >= 25)
            {
                if (total >= 17 && totalstar >= 10)
                {
                    Level5 = Level5 + 1;
                    PlayerPrefs.SetInt("Level5", Level5);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();


                    SetCountText();
                    highscore5 = PlayerPrefs.GetInt("highscore5", highscore5);
                    countText1.text = "Best:" + (highscore5.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 15)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }
        else if (challenges.Challenge6)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge six needs 30 balls, 20 coins and 12 stars, and ends at 12 bad pickups.
            if (BallA + BallB >= 30)
            {
                if (total >= 20 && totalstar >= 12)
                {
                    Level6 = Level6 + 1;
                    PlayerPrefs.SetInt("Level6", Level6);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();

                    SetCountText();
                    highscore6 = PlayerPrefs.GetInt("highscore6", highscore6);
                    countText1.text = "Best:" + (highscore6.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 12)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }
        else if (challenges.Challenge7)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge seven needs 35 balls, 23 coins and 14 stars, and also ends at 12 bad
            // pickups.
            if (BallA + BallB >= 35)
            {
                if (total >= 23 && totalstar >= 14)
                {
                    Level7 = Level7 + 1;
                    PlayerPrefs.SetInt("Level7", Level7);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();


                    SetCountText();
                    highscore7 = PlayerPrefs.GetInt("highscore7", highscore7);
                    countText1.text = "Best:" + (highscore7.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 12)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }
        else if (challenges.Challenge8)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge eight needs 40 balls, 26 coins and 16 stars, and ends at 9 bad pickups.
            if (BallA + BallB >= 40)
            {
                if (total >= 26 && totalstar >= 16)
                {
                    Level8 = Level8 + 1;
                    PlayerPrefs.SetInt("Level8", Level8);
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();


                    SetCountText();
                    highscore8 = PlayerPrefs.GetInt("highscore8", highscore8);
                    countText1.text = "Best:" + (highscore8.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 9)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }
        else if (challenges.Challenge9)
        {
            t = t - 1 * Time.deltaTime;
            int p = (int)t;
            timecount.text = "Time:" + (p.ToString());

            BallCount = BallA + BallB;
            SetCountText();

            // Challenge nine needs 45 balls, 29 coins and 18 stars, and also ends at 9 bad
            // pickups.
            if (BallA + BallB >= 45)
            {
                if (total >= 29 && totalstar >= 18)
                {
                    // This win writes no completion counter; Start unlocks no button after
                    // challenge nine.
                    UC.complete = true;
                    UI_Challenges.Instance.showcompleteobjects();
                    showparticles();


                    SetCountText();

                    highscore9 = PlayerPrefs.GetInt("highscore9", highscore9);
                    countText1.text = "Best:" + (highscore9.ToString());

                     gameObject.SetActive(false);


                }
            }
            else if (Count >= 9)
            {
                Time.timeScale = 0;
                UIManager.Instance.showFinished();
                GameObject.FindGameObjectWithTag("FakeCoinsMessage").GetComponent<Text>().enabled = true;
            }
        }

        // The timeout applies to whichever challenge is active. Once t is at or below zero and
        // time is frozen, t stops falling, so this block runs again on every following frame.
        if (t <= 0)
        {
            Time.timeScale = 0;

            UIManager.Instance.showFinished();
        }

    }

    /// <summary>
    /// Each physics step: updates the grounded test and animator parameters, and sets horizontal
    /// velocity from the Horizontal axis while keeping vertical velocity. It also turns the sprite
    /// and detaches the player from a Cylinder parent when it moves or jumps.
    /// </summary>
    public void FixedUpdate()
    {

        // OverlapCircle returns a collider or null, and the implicit bool conversion makes
        // grounded true when any ground-layer collider lies within groundRadius of groundCheck.
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
        anim.SetBool("Ground", grounded);

        anim.SetFloat("verticalSpeed", GetComponent<Rigidbody2D>().velocity.y);

        float move = Input.GetAxis("Horizontal");

        anim.SetFloat("Speed", Mathf.Abs(move));

        // Overwriting x each step gives instant starts and stops. Keeping y lets gravity and jump
        // forces act.
        GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxspeed, GetComponent<Rigidbody2D>().velocity.y);

        // The sprite flips only on a change of direction, so holding a key flips it once. The
        // detach branches are else-ifs, so on the step that flips, the player stays parented; the
        // next step in the same direction detaches it.
        if (move > 0 && !facingRight)
            Flip();

        else if (move < 0 && facingRight)
            Flip();
        else if (move != 0 && transform.parent != null) {

            // Makes the body dynamic and drops the parent, so the player no longer moves with the
            // Cylinder's transform.
            GetComponent<Rigidbody2D>().isKinematic = false;
            transform.parent = null;
        }
        else if (grounded && Input.GetKey (KeyCode.UpArrow))
        {

            // Holding Up while grounded also detaches the player, so a jump from a Cylinder is not
            // carried along by the parent.
            GetComponent<Rigidbody2D>().isKinematic = false;
            transform.parent = null;
        }
    }


    /// <summary>
    /// Mirrors the sprite by negating the x scale. facingRight and the scale sign must change
    /// together, because fire picks its side from the flag.
    /// </summary>
    public void Flip()
    {
        facingRight = !facingRight;
        Vector2 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
    }

    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator, so the waits below pause only
    /// this handler. It scores pickups by tag, asks their spawners for replacements after a delay,
    /// starts the power effect, and resets the player on Wall.
    /// </summary>
    IEnumerator OnTriggerEnter2D(Collider2D other)
    {


        if (other.gameObject.tag == "Coin")
        {


            if (!_collected)
            {


                // Each good coin adds 10 points and one to total, then the labels and best score
                // refresh.
                Sum = Sum + 10;
                total = total + 1;
                SetCountText();
                _collected = true;
                Audio_Script.playsound("Coin");
                // Destroy takes effect at the end of the frame. SetActive hides the coin at once,
                // and its position can still be read for the +10 popup.
                Destroy(other.gameObject);
                other.gameObject.SetActive(false);
                GameObject score10 = Instantiate(Score10, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score10, 0.5f);
                // The respawn waits sec (2) seconds of scaled time, so no replacement appears
                // while the game is frozen.
                yield return new WaitForSeconds(sec);

                CoinP_Script.Instance.CoinSpawn();

            }
            else
            {
                _collected = false;
            }



        }

        else if (other.gameObject.tag == "CoinP2")
        {


            // CoinP2 to CoinP6 repeat the coin handling, each with its own flag and its own
            // spawner singleton.
            if (!_spawned)
            {


                Sum = Sum + 10;
                total = total + 1;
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
                total = total + 1;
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
                total = total + 1;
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
                total = total + 1;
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
                total = total + 1;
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


                // A star, tagged ShowOnTime, is worth 50 and raises totalstar. It is neither
                // deactivated first nor respawned here.
                Sum = Sum + 50;
                totalstar = totalstar + 1;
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
                // A bad pickup costs 5 points and adds one to Count. Sum may go negative, but a
                // negative Sum never replaces a best, since the bests start at 0.
                Sum = Sum - 5;
                Count = Count + 1;
                SetCountText();
                _nspawned = true;
                Audio_Script.playsound("Bell_1_d");
                Destroy(other.gameObject);
                other.gameObject.SetActive(false);
                GameObject score5 = Instantiate(Score5, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score5, 0.5f);
                yield return new WaitForSeconds(sec);

                CoinN1_Script.Instance.CoinSpawn();
                // Checked after the 2-second wait, against Count as it stands then. This limit
                // also applies when the ball goal is met and Update's Count check is skipped.
                if (Count >= 27)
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


            // CoinN2 and CoinN3 repeat the CoinN1 handling with their own flags and spawners.
            if (!_n2spawned)
            {
                Sum = Sum - 5;
                Count = Count + 1;
                SetCountText();
                _n2spawned = true;
                Audio_Script.playsound("Bell_1_d");
                Destroy(other.gameObject);
                other.gameObject.SetActive(false);
                GameObject score5 = Instantiate(Score5, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score5, 0.5f);
                yield return new WaitForSeconds(sec);

                CoinN2_Script.Instance.CoinSpawn();
                if (Count >= 27)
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
                Count = Count + 1;
                SetCountText();
                _n3spawned = true;
                Audio_Script.playsound("Bell_1_d");
                Destroy(other.gameObject);
                other.gameObject.SetActive(false);
                GameObject score5 = Instantiate(Score5, other.gameObject.transform.position, Quaternion.identity);
                Destroy(score5, 0.5f);
                yield return new WaitForSeconds(sec);


                CoinN3_Script.Instance.CoinSpawn();
                if (Count >= 27)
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
                // Power: disables the colliders of both moving balls and of both controllers' Ball
                // objects for time (15) scaled seconds, then removes the PowerLimit object and
                // turns the colliders back on.
                _power = true;
                Audio_Script.playsound("power_1_d");
                Destroy(other.gameObject);

                Challenge_BallMoving.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                Challenge_Ball2Moving.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                Ball.Ball.GetComponent<CircleCollider2D>().enabled = false;
                Ball2.Ball.GetComponent<CircleCollider2D>().enabled = false;

                // Spawns the PowerLimit object through its singleton; the object tagged PowerLimit
                // is destroyed when the wait ends.
                PowerLimit.Instance.CoinSpawn();

                // A second Power trigger during this wait only clears _power and starts no further
                // effect.
                yield return new WaitForSeconds(time);

                Destroy(GameObject.FindGameObjectWithTag("PowerLimit"));

                Challenge_BallMoving.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
                Challenge_Ball2Moving.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
                Ball.Ball.GetComponent<CircleCollider2D>().enabled = true;
                Ball2.Ball.GetComponent<CircleCollider2D>().enabled = true;
            }
            else
            {
                _power = false;
            }



        }

        else if (other.gameObject.tag == "Wall")
        {

            // Touching a Wall trigger puts the player back at the position stored in Start.
            gameObject.transform.position = LocalPosition;

        }



    }

    /// <summary>
    /// Also run as a coroutine. Contact with a Ball object starts the death sequence. Contact with
    /// a Cylinder parents the player to it so it rides along; OnCollisionExit2D or movement in
    /// FixedUpdate undoes this.
    /// </summary>
    IEnumerator OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball")
        {

            if (!_Destroy)
            {

                _Destroy = true;
                Audio_Script.playsound("collision");
                // Acts through the static Instance: pushes it up by jForceB, plays the Die
                // animation, and turns off both colliders so no further contacts occur during the
                // fall.
                Instance.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 1) * jForceB);
                Instance.GetComponent<Animator>().SetBool("Die", true);
                Instance.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                Instance.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Audio_Script.playsound("Die");
                // After timeB (2.5) scaled seconds, the object is destroyed at the end of the
                // frame, so the lines after Destroy still run. They disable pause, freeze time,
                // show the finish screen, refresh the score and best, and ask RateBox to show.
                yield return new WaitForSeconds(timeB);
                Destroy(gameObject);
                GameObject.FindGameObjectWithTag("Pause").GetComponent<Button>().enabled = false;
                Time.timeScale = 0;

                UIManager.Instance.showFinished();

                SetCountText();
                RateBox.Instance.Show();
            }
            else
            {
                _Destroy = false;
            }


        }
        else if (other.transform.tag == "Cylinder")
        {
            // Stay fires every physics step while touching, so the parent is set again each step.
            // FixedUpdate removes it when horizontal input or a grounded Up press calls for it.
            transform.parent = other.transform;
        }
    }


    void OnCollisionExit2D(Collision2D coll)
    {
        // Leaving a Cylinder drops the parent. The if controls only the single statement after the
        // blank line.
        if (coll.transform.tag == "Cylinder")

            transform.parent = null;

    }


    /// <summary>
    /// Writes the score, ball, coin and star labels, then saves Sum as the active challenge's best
    /// when it is higher. The chain is else-if, so at most one best is written per call; a flag
    /// whose best is not beaten falls through to the later tests.
    /// </summary>
    public void SetCountText()
    {
        countText.text = "Score:" + Sum.ToString();
        EnemiesCountText.text = ":" + BallCount.ToString();
        CountCountText.text = ":" + total.ToString();
        StarCountText.text = ":" + totalstar.ToString();


        // Example: with Challenge2 active, a best of 80 and Sum 90, the first test fails on its
        // flag and the second stores 90 in highscore2 and in PlayerPrefs.
        if (Sum > highscore1 && challenges.Challenge1)
        {
            highscore1 = Sum;
            PlayerPrefs.SetInt("highscore1", highscore1);
        }
        else
        if (Sum > highscore2 && challenges.Challenge2)
        {
            highscore2 = Sum;
            PlayerPrefs.SetInt("highscore2", highscore2);
        }
        else
        if (Sum > highscore3 && challenges.Challenge3)
        {
            highscore3 = Sum;
            PlayerPrefs.SetInt("highscore3", highscore3);
        }
        else
        if (Sum > highscore4 && challenges.Challenge4)
        {
            highscore4 = Sum;
            PlayerPrefs.SetInt("highscore4", highscore4);
        }

        else
            if (Sum > highscore5 && challenges.Challenge5)
        {
            highscore5 = Sum;
            PlayerPrefs.SetInt("highscore5", highscore5);
        }

        else if (Sum > highscore6 && challenges.Challenge6)
        {
            highscore6 = Sum;
            PlayerPrefs.SetInt("highscore6", highscore6);
        }

        else if (Sum > highscore7 && challenges.Challenge7)
        {
            highscore7 = Sum;
            PlayerPrefs.SetInt("highscore7", highscore7);
        }

        else if (Sum > highscore8 && challenges.Challenge8)
        {
            highscore8 = Sum;
            PlayerPrefs.SetInt("highscore8", highscore8);
        }
        else if (Sum > highscore9 && challenges.Challenge9)
        {
            highscore9 = Sum;
            PlayerPrefs.SetInt("highscore9", highscore9);
        }
    }

    /// <summary>
    /// Plays the shot sound and spawns a bullet 0.5 units ahead of and 0.1 below the player on its
    /// facing side, using the right or left prefab. Each bullet is destroyed after 2 seconds.
    /// </summary>
    public void fire()
    {
        Audio_Script.playsound("Bullet");
        bulletpos = transform.position;

        if (facingRight)
        {
            bulletpos += new Vector2(0.5f, -0.1f);

            GameObject bullet = Instantiate(bullettoright, bulletpos, Quaternion.identity);
            Destroy(bullet, 2);
        }
        else
        {
            bulletpos += new Vector2(-0.5f, -0.1f);
            GameObject bullet = Instantiate(bullettoleft, bulletpos, Quaternion.identity);
            Destroy(bullet, 2);

        }
    }

    /// <summary>
    /// Activates every particle object cached in Start; Update calls it on a win.
    /// </summary>
    public void showparticles()
    {
        foreach (var particle in particles)
        {
            particle.SetActive(true);
        }
    }
    /// <summary>
    /// Deactivates the cached particles. Start calls it right after caching, so they begin hidden.
    /// </summary>
    public void hideparticles()
    {
        foreach (var particle in particles)
        {
            particle.SetActive(false);
        }
    }


}
