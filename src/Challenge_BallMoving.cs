using UnityEngine;

/// <summary>
/// A ball in play; each bullet that hits it counts one ball shot for the challenge (BallA).
/// </summary>
public class Challenge_BallMoving : MonoBehaviour {

	public static Challenge_BallMoving Instance;

	void Start () {
		Instance = this;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Bullet") {
			Challenge_DimController.Instance.BallA = Challenge_DimController.Instance.BallA + 1;
			Destroy(other.gameObject);
		}
	}
}
