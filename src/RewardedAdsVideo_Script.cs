/*
 * Shows a Unity Ads rewarded video from a button. When the video plays to the end, it gives the
 * reward through UIManager by opening the extra-lives panel and closing the finish screen and the
 * ad prompt.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class RewardedAdsVideo_Script : MonoBehaviour {
	private UIManager UI;
	string gameId = "YOUR_GAME_ID";
	
	void Start () {
		UI = (UIManager)FindObjectOfType(typeof(UIManager)); 
		// The second argument turns on test mode.
		Advertisement.Initialize(gameId, true);
}
	
	void Update () {
		
	}
	
	public void ShowRewardedVideo()
	{
		
		if (Advertisement.IsReady("rewardedVideo")) {
			   Audio_Script.playsound("Button");
	            var options = new ShowOptions { resultCallback = HandleShowResult };
	            Advertisement.Show("rewardedVideo", options);
	       
		} else {
			Audio_Script.playsound("AdMessage");
			// Reveals the AdMessage sprite, which UIManager.Start disables.
			GameObject.FindGameObjectWithTag ("AdMessage").GetComponent <SpriteRenderer>().enabled = true;
		}
	}
	
	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished) {
			Debug.Log ("Thanks For Watching!");
			UI.showonextralives();
			UI.hideFinished();
			UI.hidePlayAnAdObjects();
		} else if (result == ShowResult.Skipped) {
			Debug.LogWarning ("Video skipped");
		} else if (result == ShowResult.Failed) {
			Debug.LogError ("Video failed to show");

		}
	}
}
