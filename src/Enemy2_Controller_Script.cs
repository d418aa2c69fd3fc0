/*
 * Once Enemy2_Script's object falls to y -3.94 or below, spawns a Ball at a random point from
 * spawnPoints and destroys that object, while FixedUpdate raises the public speed as time passes.
 */
using UnityEngine;

public class Enemy2_Controller_Script : MonoBehaviour {
	
	public float speed = 0.6f;

	public GameObject Ball;
	public Transform[] spawnPoints;
	
	public bool _ballspawned = false;
	
	public float Count = 0;
	
    public void BallSpawn ()
    {
       int spawnIndex = Random.Range(0, spawnPoints.Length);
       
       Instantiate(Ball, spawnPoints[spawnIndex].position, Quaternion.identity);
    }
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (Enemy2_Script.Instance.gameObject.transform.position.y <= -3.94f) 
		{
			if (!_ballspawned) 
			{
				_ballspawned = true;
				
				BallSpawn();
				
				Destroy(Enemy2_Script.Instance.gameObject);
			} 
			else 
			{
				_ballspawned = false;
			}
		}
	}
	
	void FixedUpdate()
	{
		// Count adds up fixed-step seconds; speed is 0.6 until 15 s, then 1, then 1.2 at 180, 1.5
		// at 300 and 1.8 at 600.
		Count += 1 * Time.deltaTime;
		
		if (Count >= 15)
		{
		speed = 1f;
		}
		
		if (Count >= 180)
		{
		speed = 1.2f;
		}
		
		if (Count >= 300)
		{
		speed = 1.5f;
		}
		
		if (Count >= 600)
		{
		speed = 1.8f;
		}
	}
}
