using UnityEngine;

//this script is going to be attached in the cylinder1 object
//this object is located in the middle of the map
// the purpose of it is moving this object from left to right via code not animator
//it takes the object and moves it to the desired way
public class L3Cylinder_Script: MonoBehaviour {

	//u can use a variety of operators to adjust increment or decrement like i += 1 or i = i + 1, etc.
	//depends on the developer
	public float Count;

	public float speed = 1f;
	void FixedUpdate()
	{
		// Count holds seconds of play; checks run in ascending order so the last match wins: speed
		// 1 before 60, then 2, 2.5 from 300, 3 from 600, 3.5 from 900.
		Count += 1f * Time.deltaTime;
		if(Count >= 60f)
		{

			speed = 2f;

		}

		if(Count >= 300f)
		{
			speed = 2.5f;
		}

		if(Count >= 600f)
		{

			speed = 3f;
		}


		if(Count >= 900f)
		{

			speed = 3.5f;
		}


	}
//Update is called once per frame
	void Update()
	{

		if(dirRight)
		{
			transform.Translate(Vector2.right*speed* Time.deltaTime);

		}else{

			transform.Translate(-Vector2.right*speed* Time.deltaTime);
		}

		// Moves back and forth between x -7.09 and -1.5; direction turns only after crossing a
		// bound.
		if(transform.position.x >=-1.5f)
		{
			dirRight=false;
		}

		if(transform.position.x <= -7.09f)
		{
			dirRight = true;
		}



	}
	
	
	bool dirRight = true;
}
