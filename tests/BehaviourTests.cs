using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BehaviourTests : SceneTest
{
	[Fact]
	public void VictoryCameraRisesFromWhereItIs()
	{
		CameraWin win = Camera.main.GetComponent<CameraWin>();
		Engine.RunFrame();
		float y = win.transform.position.y;
		win.enabled = true;
		Engine.RunSeconds(1f);
		Assert.Equal(y + 4.5f, win.transform.position.y, 1);
		Engine.RunSeconds(3f);
		Assert.Equal(y + 15f, win.transform.position.y, 1);
		win.enabled = false;
		Engine.RunFrame();
		Assert.Equal(player.transform.position - win.transform.forward * player.cameraDistance, win.transform.position);
	}

	[Fact]
	public void PickupFliesToTheTimerThenStops()
	{
		GameObject go = Scene.Make(null, "plus", typeof(Animation));
		go.transform.position = new Vector3(-100, 0, 0);
		var move = go.AddComponent<UI_move_toTarget>();
		move._curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		move.time = 0.5f;
		Vector3 target = GameObject.Find("PlayerEvent").GetComponent<UI_ElementHolder>().ctd.transform.position;
		Engine.RunSeconds(0.3f);
		Assert.InRange(go.transform.position.x, -90f, -10f);
		Engine.RunSeconds(0.3f);
		Assert.Equal(target, go.transform.position);
		Assert.Equal("onMoveEnd", go.GetComponent<Animation>().clip);
		Assert.False(move.enabled);
	}

	[Fact]
	public void SmallBehavioursKeepScaleWakeBodiesAndPickSprites()
	{
		GameObject parent = Scene.Make(null, "parent");
		GameObject child = Scene.Make(parent.transform, "child", typeof(ScaleKeep));
		Engine.RunFrame();
		parent.transform.localScale = Vector3.one * 2;
		Engine.RunFrame();
		Assert.Equal(1f, child.transform.lossyScale.x, 4);

		var awake = Scene.Make(null, "body", typeof(Rigidbody), typeof(RbAwake)).GetComponent<RbAwake>();
		Engine.RunSeconds(1.1f);
		Assert.InRange(awake.timePass, 0f, 0.2f);

		var sprites = new[] { new Sprite { name = "a" }, new Sprite { name = "b" } };
		GameObject holder = Scene.Make(null, "sprite", typeof(SpriteRenderer));
		holder.SetActive(false);
		holder.AddComponent<spriteRandom>()._sps = sprites;
		holder.SetActive(true);
		Engine.RunFrame();
		Assert.Contains(holder.GetComponent<SpriteRenderer>().sprite, sprites);
	}

	[Fact]
	public void ClubReturnsToWaitAfterItsSwing()
	{
		Play();
		var handle = player.ball.GetComponent<BaseBallEntityHandle>();
		handle.Swing();
		Engine.RunSeconds(0.5f);
		Assert.True(handle.bangAnimator.GetCurrentAnimatorStateInfo(0).IsName("huibang"));
		Engine.RunSeconds(0.6f);
		Assert.True(handle.bangAnimator.GetCurrentAnimatorStateInfo(0).IsName("wait"));
	}

	[Fact]
	public void AngleTestPrintsTheAngleBetweenTwoFacings()
	{
		var test = Scene.Make(null, "test", typeof(testJiaodu)).GetComponent<testJiaodu>();
		test.me = Scene.Make(null, "me");
		test.other = Scene.Make(null, "other");
		test.other.transform.rotation = Quaternion.Euler(0, 90, 0);
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Debug.unityLogger.logEnabled = true;
		try
		{
			test.test = true;
			Engine.RunFrames(2);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal(90f, float.Parse(output.ToString().Trim()), 3);
		Assert.False(test.test);
	}
}
