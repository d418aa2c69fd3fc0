using UnityEngine;

public class CoinN_Script : MonoBehaviour
{
    /// <summary>
    /// Holds a coin count for other scripts to read or change.
    /// </summary>
    public int Count;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
