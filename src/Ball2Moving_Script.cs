using UnityEngine;

/// <summary>
/// A ball in play; the player's power-up reaches it through Instance.
/// </summary>
public class Ball2Moving_Script : MonoBehaviour {

	public static Ball2Moving_Script Instance;

	void Start () {
		Instance = this;
	}
}
