using UnityEngine;

/// <summary>
/// Registers itself as the static instance when Start runs.
/// </summary>
public class Star_Controller : MonoBehaviour {
	public static Star_Controller Instance;
	// Use this for initialization
	void Start () {
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
