using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BallControllerTests : SceneTest
{
	public BallControllerTests()
	{
		Play();
	}

	[Fact]
	public void OtherTargetIsNeverTheAsker()
	{
		AIBall ai = ais[0];
		ai.followFoodRate = 0;
		ai.chooseTargets = new List<GameObject> { ai.gameObject };
		for (int i = 0; i < 30; i++)
		{
			GameObject target = balls.getOtherTarget(ai.gameObject, ai);
			Assert.NotNull(target);
			Assert.NotEqual(ai.gameObject, target);
		}
		PushOff(ais[1]);
		PushOff(ais[2]);
		PushOff(player);
		Assert.Null(balls.getOtherTarget(ai.gameObject, ai));
	}

	[Fact]
	public void RoundEndsWithOneBallAndIsWonIfItIsThePlayer()
	{
		PushOff(ais[0]);
		PushOff(ais[1]);
		Assert.False(balls.End());
		PushOff(ais[2]);
		Assert.True(balls.End());
		Assert.True(balls.Win());
		Assert.True(balls.PlayerIsLive());
	}

	[Fact]
	public void MapShrinksToThirtyPercentAndStops()
	{
		loop.mapScalePer = 1f;
		Engine.RunSeconds(0.2f);
		Assert.InRange(balls.mapBox.transform.localScale.x, 7.5f, 9f);
		Engine.RunSeconds(1f);
		float x = balls.mapBox.transform.localScale.x;
		Assert.InRange(x, 2.7f, 3f);
		Assert.Equal(x, GameObject.Find("Bleeding").transform.localScale.x);
		Engine.RunSeconds(0.5f);
		Assert.Equal(x, balls.mapBox.transform.localScale.x);
		Assert.True(balls.mapBox.GetComponent<LocalNavMeshBuilder>().disableDymicNavMesh);
	}
}
