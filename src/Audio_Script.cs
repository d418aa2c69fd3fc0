using UnityEngine;

/// <summary>
/// Plays a named clip from a Resources folder through this object's AudioSource.
/// </summary>
public class Audio_Script : MonoBehaviour {

	static AudioSource src;

	void Start () {
		src = GetComponent<AudioSource>();
	}

	public static void playsound (string clip) {
		src.PlayOneShot(Resources.Load<AudioClip>(clip));
	}
}
