using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AiTests : SceneTest
{
	AIBall ai;

	public AiTests()
	{
		Play();
		ai = ais[0];
		ai.transform.position = Vector3.zero;
		player.transform.position = new Vector3(0, 0, 2);
		ais[1].transform.position = new Vector3(5, 0, 0);
	}

	[Fact]
	public void PickersChooseNearestFacingListedOrWander()
	{
		ai.chooseTargets = new List<GameObject> { ais[1].gameObject, player.gameObject };
		new AI_Attack_Nearest(ai).getTarget();
		Assert.Equal(player.gameObject, ai.target);
		Assert.Equal(player.transform.position, ai.targetPos);

		player.transform.rotation = Quaternion.Euler(0, 0, 0);
		ais[1].transform.rotation = Quaternion.LookRotation(ai.transform.position - ais[1].transform.position);
		new AI_SmartAttackNearest(ai).getTarget();
		Assert.Equal(ais[1].gameObject, ai.target);

		for (int i = 0; i < 10; i++)
		{
			new Ai_Fllow_delay(ai).getTarget();
			Assert.Contains(ai.target, ai.chooseTargets);
			Assert.Equal(ai.target.transform.position, ai.targetPos);
		}

		new Ai_NoTarget(ai).getTarget();
		Assert.Null(ai.target);
		Assert.Equal(0f, ai.targetPos.y);
		Assert.InRange(ai.targetPos.magnitude, 0f, 16f);
	}

	[Fact]
	public void SightListsTheBallsAroundButNotTheFallingOnes()
	{
		Collider sight = ai.transform.Find("sight").GetComponent<Collider>();
		ai.chooseTargets.Clear();
		Program.Trigger("OnTriggerEnter", sight, Body(player));
		Assert.Equal(new[] { player.gameObject }, ai.chooseTargets);
		Program.Trigger("OnTriggerExit", sight, Body(player));
		Assert.Empty(ai.chooseTargets);
		PushOff(ais[1]);
		Program.Trigger("OnTriggerEnter", sight, Body(ais[1]));
		Assert.Empty(ai.chooseTargets);
	}

	[Fact]
	public void AiWalksToItsPointThenPicksAnother()
	{
		ai.chooseTargets.Clear();
		ai.followFoodRate = 1;
		ai.chooseFoods.Add(new GameObject("drop"));
		ai.chooseFoods.Add(new GameObject("drop"));
		ai.chooseFoods[0].transform.position = new Vector3(-4, 0, 0);
		ai.chooseFoods[1].transform.position = new Vector3(0, 0, -4);
		ai.targetPos = new Vector3(2, 0, 0);
		Engine.RunFrame();
		Assert.True(ai.transform.position.x > 0);
		Assert.Equal(90f, ai.transform.eulerAngles.y, 1);
		Assert.True(Program.Until(() => ai.targetPos != new Vector3(2, 0, 0), 3f));
		Assert.True((ai.transform.position - new Vector3(2, 0, 0)).magnitude < 0.5f);
		Engine.RunFrames(2);
		Assert.Single(ai.chooseFoods);
		Assert.NotEqual(ai.chooseFoods[0].transform.position, ai.targetPos);
	}

	[Fact]
	public void KnockedAiStopsSteeringUntilItRecovers()
	{
		Program.Collide(player.gameObject, ai.gameObject);
		var agent = ai.GetComponent<UnityEngine.AI.NavMeshAgent>();
		Engine.RunFrame();
		Assert.False(agent.enabled);
		Assert.Null(ai.target);
		Engine.RunSeconds(0.4f);
		Assert.True(agent.enabled);
		Assert.Equal(800f, agent.acceleration);
	}
}
