/*
 * Adds platform scripts to fresh GameObjects in Level 1 and runs them frame by frame, recording
 * the extremes of their travel, and times when the Cylinder's speed steps up at the sixty-second
 * mark.
 */
using UnityEngine;
using Xunit;

/// <summary>Moving platforms, on objects that the test makes and the engine stand-in runs.</summary>
public class PlatformTests : Play
{
	[Fact]
	public void PlatformsGoBackAndForthBetweenTheirBounds()
	{
		Load("Level1");
		var across = new GameObject("Across").AddComponent<Platform1_Script>().transform;
		across.position = new Vector3(-5, 0, 0);
		var upDown = new GameObject("UpDown").AddComponent<L3Platform_Script>().transform;
		upDown.position = new Vector3(0, 1.5f, 0);
		// minX and maxY start at 0, which the expected extremes pass. Platform1_Script should span
		// -6 to -3.55 in x, and L3Platform_Script 1.0 to 2.4 in y.
		float minX = 0, maxX = -9, minY = 9, maxY = 0;
		for (int frame = 0; frame < 400; frame++)
		{
			Engine.Frame();
			minX = System.Math.Min(minX, across.position.x);
			maxX = System.Math.Max(maxX, across.position.x);
			minY = System.Math.Min(minY, upDown.position.y);
			maxY = System.Math.Max(maxY, upDown.position.y);
		}
		Assert.InRange(minX, -6.03f, -5.97f);
		Assert.InRange(maxX, -3.58f, -3.52f);
		Assert.InRange(minY, 0.97f, 1.03f);
		Assert.InRange(maxY, 2.37f, 2.43f);
	}

	[Fact]
	public void CylinderSpeedStepsUpAfterSixtySecondsOfPlay()
	{
		Load("Level1");
		var cylinder = Find("Cylinder").GetComponent<Cylinder>();
		Run(59.9f);
		Assert.Equal(0.8f, cylinder.speed);
		// At 60.1 s the speed reads 1, and one frame then moves the cylinder 0.02 units.
		Run(0.2f);
		Assert.Equal(1f, cylinder.speed);
		float x = cylinder.transform.position.x;
		Engine.Frame();
		Assert.Equal(0.02f, System.Math.Abs(cylinder.transform.position.x - x), 3);
	}
}
