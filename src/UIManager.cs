/*
 * Drives the game's UI and the flow of game time. At start it caches tagged groups (pause menu,
 * finish screen, extra lives, high score, ad prompt, how-to-play), hides them, and records the
 * player's start position. Each pause-style toggle flips Time.timeScale between 1 and 0 and shows
 * or hides the matching group, so a group's visibility follows whether time is frozen. Update
 * watches for the P key and for the Dim object falling to y -5.8 or lower, which freezes play and
 * opens the finish screen with ads and a rating prompt. Button handlers resume, respawn, reload or
 * load levels.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	private GameObject[] pauseObjects;
	private GameObject[] finishObjects;
	private GameObject[] ExtraLiveObjects;
	private GameObject[] NewHighScoreObjects;
    private GameObject[] PlayAnAdObjects;
    private GameObject[] HowtoplayObjects;

    public GameObject Dim;

	private UI_Challenges challenges;
	public float count;
	private float num;
	/// <summary>
	/// This is the player's position captured in Start, where OnExtraLives moves the player back.
	/// </summary>
	private Vector3 LocalPosition;
	private bool _use;
	private GameObject player;

	public static UIManager Instance;


	// Use this for initialization
	void Start () 
	{
		Instance = this;

		player = GameObject.FindGameObjectWithTag ("Player");

		challenges = (UI_Challenges) FindObjectOfType(typeof(UI_Challenges)); 
		// timeScale persists across scene loads, so this resets it when a scene is reloaded while
		// frozen, such as Reload from the game-over screen.
		Time.timeScale = 1f;
		GameObject.FindGameObjectWithTag ("AdMessage").GetComponent <SpriteRenderer>().enabled = false;
			// The arrays are filled before any hide call, because FindGameObjectsWithTag returns
			// only active objects and could not find the hidden ones again.
			NewHighScoreObjects = GameObject.FindGameObjectsWithTag ("NewHighScore");
			pauseObjects = GameObject.FindGameObjectsWithTag ("ShowOnPause");
			finishObjects = GameObject.FindGameObjectsWithTag ("ShowOnFinish");
			PlayAnAdObjects = GameObject.FindGameObjectsWithTag ("PlayAnAd");
			ExtraLiveObjects = GameObject.FindGameObjectsWithTag ("ShowOnExtraLives");
			HowtoplayObjects = GameObject.FindGameObjectsWithTag ("Howtoplay");
			hideNewHighScoreObjects ();
			hideHowtoplayObjects();
			hidePaused ();
			hideFinished ();
			hideonextralives();
			hidePlayAnAdObjects();
			LocalPosition = GameObject.FindGameObjectWithTag ("Player").transform.position;

		// Preloads an interstitial so the game-over branch in Update can show it at once.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);


		}
	
	// Runs every frame, also while time is frozen, so the pause key can resume the game.
	void Update () 
	{

				// The comparisons are exact, so any timeScale other than 0 or 1 makes the key do
				// nothing.
				if (Input.GetKeyDown (KeyCode.P) && GameObject.FindGameObjectWithTag ("Pause").GetComponent < UnityEngine.UI.Button >().enabled) {
			Audio_Script.playsound("Button");
						if (Time.timeScale == 1f) {
								showPaused ();
								Time.timeScale = 0f;
						} else if (Time.timeScale == 0f) {
								Debug.Log ("high");
								Time.timeScale = 1f;
								hidePaused ();
						}
				} else if (Time.timeScale > 0f && Dim != null && Dim.transform.position.y <= -5.8f && GameObject.FindGameObjectWithTag ("Player").GetComponent < CircleCollider2D>().enabled) {
						// Setting timeScale to 0 freezes the game, so the check runs no more until
						// time resumes.
						Time.timeScale = 0f;
					Audio_Script.playsound("Gameover");
						showFinished ();
					// Disabled so neither the pause button nor the key can unfreeze the game-over screen.
					GameObject.FindGameObjectWithTag ("Pause").GetComponent < UnityEngine.UI.Button >().enabled = false;
					
					// The interstitial shows only if one is cached; otherwise the game-over flow
					// goes on without it.
					if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
						ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
					}
					
					showPlayAnAdObjects();
					
					
					PaperPlaneTools.RateBox.Instance.Show();		
				}
		

						
	
		
	}
	
	public void OnPause()
	{
		Audio_Script.playsound("Button");
		if (Time.timeScale == 1f) {
						// Pausing through this handler also shows a Unity Ads ad, which
						// pauseControl does not; resuming shows none.
						UnityEngine.Advertisements.Advertisement.Show();
						showPaused ();
						Time.timeScale = 0f;
				} else if (Time.timeScale == 0f) {
						Debug.Log ("high");
						Time.timeScale = 1f;
						hidePaused ();
						
				}
		
	}
	
	
	
	public void Reload()
	{Audio_Script.playsound("Button");
		// Reloads the current scene by index; the timeScale reset in Start is what unfreezes it.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void ClickExit()
	{Audio_Script.playsound("Button");
		Application.Quit ();
	}
	
	
	/// <summary>
	/// Same toggle as the P key, but without the check on the Pause button's enabled state.
	/// </summary>
	public void pauseControl()
	{
		Audio_Script.playsound("Button");
		if (Time.timeScale == 1f) {
			Time.timeScale = 0f;
			showPaused ();
		} else if (Time.timeScale == 0f) {
			Time.timeScale = 1f;
			hidePaused ();
			
		}
	}
	
	/// <summary>
	/// Each show/hide pair loops over an array cached in Start; calling one before Start has run
	/// would hit a null array and throw.
	/// </summary>
	public void showPaused() {
		foreach (GameObject pauseObj in pauseObjects) {
			pauseObj.SetActive (true);
		}
	}
	
	public void hidePaused() {
		foreach (GameObject pauseObj in pauseObjects) {
			pauseObj.SetActive (false);
		}
	}
	
	public void showFinished() {
		foreach (GameObject finisObj in finishObjects) {
			finisObj.SetActive (true);
		}
	}
	
	public void hideFinished() {
		foreach (GameObject finisObj in finishObjects) {
			finisObj.SetActive (false);
		}
	}

	public void showonextralives() {
		foreach (GameObject extraObj in ExtraLiveObjects) {
			extraObj.SetActive (true);
		}
	}
	
	public void hideonextralives() {
		foreach (GameObject extraObj in ExtraLiveObjects) {
			extraObj.SetActive (false);
		}
	}

		public void showNewHighScoreObjects() {
			foreach (GameObject hsObj in NewHighScoreObjects) {
				hsObj.SetActive (true);
			}
		}
		
		public void hideNewHighScoreObjects() {
			foreach (GameObject hsObj in NewHighScoreObjects) {
				hsObj.SetActive (false);
			}
		}
		
		public void showHowtoplayObjects() {
		foreach (GameObject htpObj in HowtoplayObjects) {
			htpObj.SetActive (true);
		}
	}
	
	public void hideHowtoplayObjects() {
		foreach (GameObject htpObj in HowtoplayObjects) {
			htpObj.SetActive (false);
		}
	}
	
	
	public void showPlayAnAdObjects() {
		foreach (GameObject hsObjs in PlayAnAdObjects) {
			hsObjs.SetActive (true);
		}
	}
	
	public void hidePlayAnAdObjects() {
		foreach (GameObject hsObjs in PlayAnAdObjects) {
			hsObjs.SetActive (false);
		}
	}
	
	
	/// <summary>
	/// Shares timeScale with pause, so if time is already frozen (for example while paused), a
	/// click hides this panel and resumes play instead of opening it.
	/// </summary>
	public void howtoplay()
	{
		Audio_Script.playsound("Button");
		if (Time.timeScale == 1f) {

			Time.timeScale = 0f;
			showHowtoplayObjects();
		} else if (Time.timeScale == 0f) {
	
			Time.timeScale = 1f;
			hideHowtoplayObjects();
			
		}
	}
	
	
	public void close()
	{
		Audio_Script.playsound("Button");
		// Does nothing unless time is frozen, so it cannot unpause a running game.
		if (Time.timeScale == 0f) {
			Time.timeScale = 1f;
			hideHowtoplayObjects();
		}
	}


	public void LoadLevel (string level)
	{
		Audio_Script.playsound("Button");
		Application.LoadLevel (level);
	}
	
	
	public void OnExtraLives()
	{
		// Calls alternate. The first resumes time, moves the player to the start position and
		// hides the lives panel; the second only clears _use; the third respawns again.
		if (_use == false) {
			_use = true;
			Debug.Log ("high");
			Time.timeScale = 1f;
			player.transform.position = LocalPosition;
			hideonextralives ();
			Audio_Script.playsound("Spawn");
		} else {
			_use = false;		
		}
		
	}
	
	
	public void NewHighScore()
	{
		Audio_Script.playsound("Button");
		// Hides the high-score group only while time is frozen; it never resumes time.
		if (Time.timeScale == 0f) {
			hideNewHighScoreObjects();
		}

	}


	/// <summary>
	/// Each chlg handler hides its own challenge group and the shared symbol through the
	/// UI_Challenges singleton, then sets time running whatever its previous value.
	/// </summary>
	public void chlg1()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge1Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;

		}
	
	public void chlg2()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge2Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
	
	}
	
	public void chlg3()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge3Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
		
	}
	
	public void chlg4()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge4Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
		
	}
	
	public void chlg5()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge5Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
		
	}
	
	public void chlg6()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge6Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
		
	}
	
	public void chlg7()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge7Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
		
	}
	
	public void chlg8()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge8Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
	}
	
	public void chlg9()
	{
		Audio_Script.playsound("Button");
		UI_Challenges.Instance.hidechallenge9Objects ();
		UI_Challenges.Instance.hideobjectsymbol ();
		Time.timeScale = 1f;
		
	}
	
	
}
