/*
 * Same respawn-and-speed logic as the first enemy controller, but it watches
 * L3Enemy2_Script.Instance. A fall to y -5.5 or lower spawns a ball at a random point and destroys
 * the old object, with _ballspawned alternating between spawning and clearing. Speed rises at 15,
 * 180, 300 and 600 seconds of Count.
 */
using UnityEngine;
using UnityEngine.UI;

public class L3Enemy2_Controller_Script : MonoBehaviour {

    public GameObject Ball;
    public Transform[] spawnPoints;
    public bool _ballspawned;
    public float Count = 0f;
    public float speed = 0.6f;

    public void BallSpawn()
    {
        int whichPoint = Random.Range(0, spawnPoints.Length);
        Instantiate(Ball, spawnPoints[whichPoint].position, Quaternion.identity);
    }

    // Use this for initialization
    void Start () {
       
	}
	
	// Update is called once per frame
	public void Update () {
		if (L3Enemy2_Script.Instance.gameObject.transform.position.y <= -5.5f)
		{
            if(!_ballspawned)
            {
                _ballspawned = true;                
                BallSpawn();
                Destroy(L3Enemy2_Script.Instance.gameObject);
            }
            else
            {
                _ballspawned = false;
            }
		    
		}
	}

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so Count tracks elapsed game
        // seconds.
        Count += 1f * Time.deltaTime;

        if (Count >= 15f)
        {
            speed = 1f;
        }
        if (Count >= 180f)
        {
            speed = 1.2f;
        }
        if (Count >= 300f)
        {
            speed = 1.5f;
        }
        if (Count >= 600f)
        {
            speed = 1.8f;
        }
    }
}
