using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene, woken afresh with no saved progress, the menu shown.
/// </summary>
public abstract class SceneTest
{
	protected Scene scene;
	protected MainLoop loop;
	protected BallController balls;
	protected PlayerBall player;
	protected List<AIBall> ais;

	protected SceneTest()
	{
		Engine.ClearScene();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests.prefs");
		PlayerPrefs.DeleteAll();
		PlayerBall.autoRun = false;
		UnityEngine.Random.InitState(3);
		Debug.unityLogger.logEnabled = false;
		scene = Scene.Load();
		Engine.RunFrames(2);
		loop = MainLoop.Instance;
		Refresh();
	}

	protected void Refresh()
	{
		balls = loop.ballController;
		player = balls.playerBall.GetComponent<PlayerBall>();
		ais = balls.balls.Skip(1).Select(b => b.GetComponent<AIBall>()).ToList();
	}

	protected void Play()
	{
		UIManager.Instance.hasReady = true;
		Assert.True(Program.Until(() => loop.gameState == GameState.Playing));
	}

	protected static Collider Body(Ball ball) { return Program.Body(ball); }

	protected static void PushOff(Ball ball) { Program.PushOff(ball); }

	protected static string HudText()
	{
		return GameObject.Find("PlayerEvent").transform.Find("HUD/buffCount/bg/Text").GetComponent<UnityEngine.UI.Text>().text;
	}
}
