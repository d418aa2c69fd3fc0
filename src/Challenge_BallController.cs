using UnityEngine;

/// <summary>
/// Holds the ball whose collider the player's power-up switches off and on.
/// </summary>
public class Challenge_BallController : MonoBehaviour {

	public GameObject Ball;
}
