using UnityEngine;

/// <summary>
/// Holds the ball whose collider the player's power-up switches off and on.
/// </summary>
public class Ball_Controller_Script : MonoBehaviour {

	public GameObject Ball;
}
