using UnityEngine;

/// <summary>
/// A ball in play; each bullet that hits it counts one ball shot for the challenge (BallB).
/// </summary>
public class Challenge_Ball2Moving : MonoBehaviour {

	public static Challenge_Ball2Moving Instance;

	void Start () {
		Instance = this;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Bullet") {
			Challenge_DimController.Instance.BallB = Challenge_DimController.Instance.BallB + 1;
			Destroy(other.gameObject);
		}
	}
}
