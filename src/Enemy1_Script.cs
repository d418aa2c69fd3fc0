using UnityEngine;

/// <summary>
/// A falling enemy. The newest one is Instance, which Enemy1_Controller_Script swaps for a new one at its line.
/// </summary>
public class Enemy1_Script : MonoBehaviour {

	public static Enemy1_Script Instance;
	Enemy1_Controller_Script controller;

	void Start () {
		Instance = this;
		controller = (Enemy1_Controller_Script)FindObjectOfType(typeof(Enemy1_Controller_Script));
	}

	// Falls at the controller's speed, which it raises as play goes on.
	void Update () {
		transform.Translate(Vector2.down * controller.speed * Time.deltaTime);
	}
}
