/*
 * Loads the sky_style clip from Resources and plays it once at quarter volume when the scene
 * starts.
 */
using UnityEngine;

public class Starting_Sound : MonoBehaviour {

	static AudioSource src;
	public static AudioClip start;
	
	void Start () {
	
		start = Resources.Load<AudioClip>("sky_style");
		src = GetComponent<AudioSource>();
		src.PlayOneShot(start, 0.25F);
			
	}
	
	void Update () {
	
	}
}
