using UnityEngine;

/// <summary>
/// A ball in play; the player's power-up reaches it through Instance.
/// </summary>
public class BallMoving_Script : MonoBehaviour {

	public static BallMoving_Script Instance;

	void Start () {
		Instance = this;
	}
}
