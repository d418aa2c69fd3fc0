using UnityEngine;

/// <summary>
/// A falling enemy. The newest one is Instance, which Enemy2_Controller_Script1 swaps for a new one at its line.
/// </summary>
public class Enemy2_Script1 : MonoBehaviour {

	public static Enemy2_Script1 Instance;
	Enemy2_Controller_Script1 controller;

	void Start () {
		Instance = this;
		controller = (Enemy2_Controller_Script1)FindObjectOfType(typeof(Enemy2_Controller_Script1));
	}

	// Falls at the controller's speed, which it raises as play goes on.
	void Update () {
		transform.Translate(Vector2.down * controller.speed * Time.deltaTime);
	}
}
