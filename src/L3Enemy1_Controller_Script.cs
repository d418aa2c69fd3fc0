/*
 * Respawns a falling enemy and raises a speed value over time. Update watches
 * L3Enemy1_Script.Instance; once it reaches y -5.5 or lower, a new ball appears at a random spawn
 * point and the old one is destroyed. _ballspawned alternates between a spawning pass and a
 * clearing pass. FixedUpdate adds elapsed seconds to Count and sets speed by tier.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class L3Enemy1_Controller_Script : MonoBehaviour {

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
		if (L3Enemy1_Script.Instance.gameObject.transform.position.y <= -5.5f)
		{
            if(!_ballspawned)
            {
                _ballspawned = true;                
                BallSpawn();
                Destroy(L3Enemy1_Script.Instance.gameObject);
            }
            else
            {
                _ballspawned = false;
            }
		   
		}
	}

    void FixedUpdate()
    {
        Count += 1f * Time.deltaTime;

        // The checks run in rising order, so the highest tier reached wins: at Count 320, speed
        // becomes 1, then 1.2, then 1.5.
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
