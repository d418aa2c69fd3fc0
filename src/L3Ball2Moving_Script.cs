using UnityEngine;

/// <summary>
/// A ball in play; the player's power-up reaches it through Instance.
/// </summary>
public class L3Ball2Moving_Script : MonoBehaviour {

	public static L3Ball2Moving_Script Instance;

	void Start () {
		Instance = this;
	}
}
