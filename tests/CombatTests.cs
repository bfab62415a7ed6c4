using MoreMountains.NiceVibrations;
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
	public CombatTests()
	{
		Play();
	}

	AudioSource Sound(Ball ball, string clip) { return ball.transform.Find("Audio/" + clip).GetComponent<AudioSource>(); }

	[Fact]
	public void SwingKnocksBackStacksDropsAndRecovers()
	{
		AIBall victim = ais[0];
		Assert.True(Program.SwingUntilHit(player, victim));
		Engine.RunFrame();
		Assert.InRange(victim.GetComponent<Rigidbody>().velocity.magnitude, 8f, 9f);
		Assert.Equal(BallState.eBeAttack, victim._State);
		Assert.Equal(BallState.eSwing, player._State);
		Assert.Equal(1f, player.speedRate_add);
		Assert.Equal("x1", HudText());
		Assert.Equal(HapticTypes.MediumImpact, MMVibrationManager.lastHaptic);
		Assert.True(Sound(player, "swing").isPlaying && Sound(victim, "Boom").isPlaying);
		Assert.Equal(1, GameObject.Find("Bleeding").transform.childCount);
		Transform drop = victim.transform.Find("chelunYin(Clone)");
		Assert.False(drop.Find("food").gameObject.activeSelf);

		Engine.RunSeconds(0.4f);
		Assert.Equal(BallState.eWait, victim._State);
		Assert.Null(drop.parent);
		Assert.True(drop.Find("food").gameObject.activeSelf);
		Engine.RunSeconds(1f);
		Assert.Equal(0f, player.speedRate_add);
		Assert.Equal("x0", HudText());
	}

	[Fact]
	public void SuperSwingSpendsTwoStacksAndThrowsHarder()
	{
		player.speedRate_add = Ball.SPEEDRATE_VIEW_ADD_MAX;
		AIBall victim = ais[0];
		Assert.True(Program.SwingUntilHit(player, victim));
		Engine.RunFrame();
		Assert.Equal(Ball.SPEEDRATE_VIEW_ADD_MAX - 1f, player.speedRate_add);
		Assert.True(victim.superBeSwing);
		Assert.InRange(victim.GetComponent<Rigidbody>().velocity.magnitude, 25f, 35f);
		Assert.Equal(HapticTypes.HeavyImpact, MMVibrationManager.lastHaptic);
		Assert.True(Sound(player, "zhongji").isPlaying);
		Assert.Equal(1, victim.ball.GetComponent<BaseBallEntityHandle>()._huoqiuShenTiParent.transform.childCount);
		Engine.RunSeconds(0.5f);
		Assert.NotEqual(BallState.eWait, victim._State);
		Engine.RunSeconds(0.5f);
		Assert.Equal(BallState.eWait, victim._State);
	}

	[Fact]
	public void DropIsEatenOnlyOnceItsOwnerHasLeftIt()
	{
		AIBall owner = ais[0];
		Assert.True(Program.SwingUntilHit(player, owner));
		Engine.RunSeconds(0.6f);
		GameObject drop = GameObject.Find("chelunYin(Clone)");
		Collider food = drop.transform.Find("food").GetComponent<Collider>();
		Program.Trigger("OnTriggerEnter", Body(player), food);
		Engine.RunFrame();
		Assert.True(drop != null);

		Program.Trigger("OnTriggerExit", Body(owner), food);
		Program.Trigger("OnTriggerEnter", Body(player), food);
		Engine.RunFrame();
		Assert.True(drop == null);
		Assert.Equal(3f, player.speedRate_add);
		Assert.Equal("x3", HudText());
		Assert.Equal(1f, player._foodScore);
		Assert.True(Sound(player, "levelup").isPlaying);
		Engine.RunSeconds(0.1f);
		Assert.True(player.transform.localScale.x > 0.55f);
		Engine.RunSeconds(0.3f);
		Assert.Equal(0.5f, player.transform.localScale.x, 3);
	}

	[Fact]
	public void DropThatLeavesTheMapIsGone()
	{
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Program.SwingUntilHit(player, ais[0]));
			Engine.RunSeconds(0.6f);
			GameObject drop = GameObject.Find("chelunYin(Clone)");
			Transform food = drop.transform.Find("food");
			Assert.Equal(i < 2, food.gameObject.activeSelf);
			Program.Trigger("OnTriggerExit", food.GetComponent<Collider>(), balls.mapBox.GetComponent<Collider>());
			Engine.RunFrame();
			Assert.Equal(i < 2, drop == null);
		}
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void BumpPushesBothBallsApart()
	{
		AIBall ai = ais[0];
		Program.Collide(player.gameObject, ai.gameObject);
		Engine.RunFrame();
		Assert.Equal(ai.gameObject, player.lastCollisionBall);
		Assert.Equal(player.gameObject, ai.lastCollisionBall);
		Assert.Equal(BallState.eBeAttack, player._State);
		Assert.Equal(BallState.eBeAttack, ai._State);
		Assert.Equal(0.01f, BallController.f_scale_speed_add, 4);
		Assert.False(ai.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
		Vector3 away = ai.transform.position - player.transform.position;
		Assert.True(Vector3.Dot(ai.GetComponent<Rigidbody>().velocity, away) > 0);
		Engine.RunSeconds(0.4f);
		Assert.Equal(BallState.eWait, player._State);
		Assert.Equal(BallState.eWait, ai._State);
	}

	[Fact]
	public void BumpWithAFallingBallDoesNothing()
	{
		AIBall ai = ais[0];
		PushOff(ai);
		Program.Collide(player.gameObject, ai.gameObject);
		Assert.Null(player.lastCollisionBall);
		Assert.Equal(BallState.eWait, player._State);
	}

	[Fact]
	public void LeavingTheMapCreditsTheLastHitter()
	{
		Assert.True(Program.SwingUntilHit(player, ais[0]));
		float stacks = player.speedRate_add;
		PushOff(ais[0]);
		Assert.Equal(1, player.scoreNumber);
		Assert.Equal(1, player.killCount);
		Assert.Equal(stacks + 3f, player.speedRate_add);
		Assert.Equal(1, player.ballInfoItem.killed);
		Assert.Equal(new[] { ais[0].ballInfoItem }, loop.GetKillBallInfo());
		Assert.True(ais[0].ballInfoItem.bDie);
		Assert.True(Body(ais[0]).GetComponent<CapsuleCollider>().isTrigger);
		GameObject notif = GameObject.Find("PlayerEvent").GetComponent<UI_ElementHolder>().KillNotif;
		Assert.Equal("First Blood", notif.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("AttackNotification", notif.GetComponent<Animation>().clip);
		Assert.DoesNotContain(ais[0].gameObject, balls.balls);
		Engine.RunSeconds(1f);
		Assert.True(ais[0] == null);

		ais[1].scoreNumber = 4;
		Assert.True(Program.SwingUntilHit(player, ais[1]));
		PushOff(ais[1]);
		Assert.Equal(1 + 4 + 1, player.scoreNumber);
		Assert.Equal("Double Kill", notif.GetComponent<UnityEngine.UI.Text>().text);

		PushOff(ais[2]);
		Assert.Equal(2, player.killCount);
		Assert.Equal(4, loop.GetReportInfo().Count);
	}
}
