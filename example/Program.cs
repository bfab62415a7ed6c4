using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Does the engine's part for one session: wakes the scene, runs the frames, and passes on the
/// player's taps and joystick and the contacts the physics engine would report.
/// Arguments: the seed of Random (default 1), and "reset" to start from no saved progress.
/// </summary>
public static class Program
{
	/// <summary>Reports a contact of two active colliders to both and to the bodies that carry them.</summary>
	public static void Trigger(string message, Collider a, Collider b)
	{
		if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
		foreach (var pair in new[] { (a, b), (b, a) })
		{
			pair.Item1.SendMessage(message, pair.Item2);
			Rigidbody body = pair.Item1.attachedRigidbody;
			if (body != null && body.gameObject != pair.Item1.gameObject) body.SendMessage(message, pair.Item2);
		}
	}

	/// <summary>Reports two balls bumping into each other at the point between them.</summary>
	public static void Collide(GameObject a, GameObject b)
	{
		Vector3 point = (a.transform.position + b.transform.position) / 2;
		a.SendMessage("OnCollisionEnter", new Collision(b, point));
		b.SendMessage("OnCollisionEnter", new Collision(a, point));
	}

	public static Collider Part(Ball ball, string path)
	{
		return ball.ball.transform.Find(path).GetComponent<Collider>();
	}

	public static Collider Body(Ball ball)
	{
		return Part(ball, "Ball_Model/Ball_body/ColliderExt/body");
	}

	/// <summary>The ball leaves the map, then falls into the sea.</summary>
	public static void PushOff(Ball ball)
	{
		Trigger("OnTriggerExit", Part(ball, "Exit"), ball.ballController.mapBox.GetComponent<Collider>());
		Trigger("OnTriggerEnter", Body(ball), ball.ballController.transform.Find("OceanDie").GetComponent<Collider>());
	}

	public static bool Until(Func<bool> done, float seconds = 10f)
	{
		for (int i = 0; i * Engine.frameTime < seconds; i++)
		{
			if (done()) return true;
			Engine.RunFrame();
		}
		return done();
	}

	/// <summary>Keeps the attacker's club on the victim's body, frame after frame, until it lands a hit.</summary>
	public static bool SwingUntilHit(Ball attacker, Ball victim)
	{
		victim.lastCollisionBall = null;
		return Until(() =>
		{
			if (victim.lastCollisionBall == attacker.gameObject) return true;
			Trigger("OnTriggerStay", Part(attacker, "Ball_Model/Ball_body/ColliderExt/HuiBangArea"), Body(victim));
			return false;
		});
	}

	static void Step(string line) { Console.WriteLine("== " + line); }

	static void Check(bool ok, string what)
	{
		if (!ok) throw new Exception("the round stopped: " + what);
	}

	public static int Main(string[] args)
	{
		int seed = args.Length > 0 ? int.Parse(args[0]) : 1;
		Random.InitState(seed);
		Debug.unityLogger.logEnabled = false;
		Scene.Load(args.Contains("reset"));
		Engine.RunFrames(2);
		MainLoop loop = MainLoop.Instance;
		DataRuntime data = DataRuntime.Instance;
		BallController balls = loop.ballController;
		var player = balls.playerBall.GetComponent<PlayerBall>();
		var ais = balls.balls.Skip(1).Select(b => b.GetComponent<AIBall>()).ToList();
		Step("1. seed " + seed + ", state " + loop.gameState + ", map " + data._mapID + ", level " + data.level + ", score " + data.PlayerScore + ", rank " + data.getScoreLevel() + ", rounds " + data.PlayCount);
		foreach (AIBall ai in ais) Console.WriteLine("   AI " + ai.ballInfoItem.Name + " (country " + ai.ballInfoItem.Country + "), speed " + ai.speed);

		UIManager.Instance.hasReady = true;
		Check(Until(() => loop.gameState == GameState.Playing), "ready countdown");
		Step("2. Play tapped; the ready screen counted down; state " + loop.gameState);

		Vector3 start = player.transform.position;
		Vector3 aiStart = ais[0].transform.position;
		float mapStart = balls.mapBox.transform.localScale.x;
		GameObject.Find("PlayerEvent").GetComponent<JoyPanelEventReader>().OnEvent(new JoyPanelEventData { strType = "pointDown" });
		loop.RotatePlayerBall(new Vector3(1, 0, 0));
		Engine.RunSeconds(1f);
		Step("3. joystick held: player moved " + (player.transform.position - start).magnitude.ToString("F2") + " facing " + player.transform.eulerAngles.y.ToString("F0")
			+ "; map " + mapStart.ToString("F2") + " -> " + balls.mapBox.transform.localScale.x.ToString("F2")
			+ "; AI " + ais[0].ballInfoItem.Name + " moved " + (ais[0].transform.position - aiStart).magnitude.ToString("F2"));
		GameObject.Find("PlayerEvent").GetComponent<JoyPanelEventReader>().OnEvent(new JoyPanelEventData { strType = "pointUp" });

		AIBall victim = ais[0];
		Check(SwingUntilHit(player, victim), "swing");
		Engine.RunFrames(1);
		Text hud = GameObject.Find("PlayerEvent").transform.Find("HUD/buffCount/bg/Text").GetComponent<Text>();
		Step("4. swing: " + victim.ballInfoItem.Name + " knocked back at " + victim.GetComponent<Rigidbody>().velocity.magnitude.ToString("F1") + ", state " + victim._State + "; player stacks " + hud.text);
		Engine.RunSeconds(0.5f);
		GameObject drop = GameObject.Find("chelunYin(Clone)");
		Check(drop != null, "drop");
		Collider food = drop.transform.Find("food").GetComponent<Collider>();
		Trigger("OnTriggerExit", Body(victim), food);
		Trigger("OnTriggerEnter", Body(player), food);
		Engine.RunFrames(1);
		Console.WriteLine("   drop eaten: stacks " + hud.text + ", food score " + player._foodScore + ", drop gone " + (drop == null));
		Check(SwingUntilHit(ais[1], player), "AI swing");
		Engine.RunFrames(1);
		Console.WriteLine("   " + ais[1].ballInfoItem.Name + " hit the player: knocked back at " + player.GetComponent<Rigidbody>().velocity.magnitude.ToString("F1"));

		Text notif = GameObject.Find("PlayerEvent").GetComponent<UI_ElementHolder>().KillNotif.GetComponent<Text>();
		foreach (AIBall ai in ais)
		{
			Check(SwingUntilHit(player, ai), "swing at " + ai.ballInfoItem.Name);
			PushOff(ai);
			Engine.RunSeconds(0.5f);
			Console.WriteLine("   " + ai.ballInfoItem.Name + " pushed off: \"" + notif.text + "\", player score " + player.scoreNumber + ", size " + player.transform.localScale.x.ToString("F2") + ", " + balls.balls.Count + " left");
		}
		Check(Until(() => loop.gameState == GameState.Win), "win");
		Vector3 cam = Camera.main.transform.position;
		Check(Until(() => loop.gameState == GameState.Settlement), "result");
		Step("5. " + loop.gameState + ": camera rose " + (Camera.main.transform.position.y - cam.y).ToString("F1") + "; result \"" + UIManager.Instance.resultText.text.Replace("\n", ", ")
			+ "\"; saved level " + PlayerPrefs.GetInt("playerBallLevel") + ", score " + PlayerPrefs.GetInt("ParagraphScore") + ", rounds " + PlayerPrefs.GetInt("PlayCount") + ", win rate " + PlayerPrefs.GetFloat("WinRate"));

		UIManager.Instance.hasContinue = true;
		Check(Until(() => loop.gameState == GameState.Starting && loop.ballController != balls), "next round");
		Engine.RunFrames(2);
		player = loop.ballController.playerBall.GetComponent<PlayerBall>();
		GameObject.Find("SkinScreen").transform.Find("Gloves").GetChild(1).GetChild(0).GetComponent<SkinSetAction>().SetAction();
		loop.ChangePlayerBallSkin(true);
		var skin = player.ball.GetComponent<SkinChange>();
		Step("6. Continue tapped: map " + data._mapID + " for level " + data.level + "; glove " + PlayerPrefs.GetInt("gloveSkin") + " worn as " + skin.glove.GetComponent<SkinnedMeshRenderer>().material.name
			+ "; body skin " + PlayerPrefs.GetInt("palyerBallSkin") + " worn as " + skin.body.material.name);

		if (Engine.exceptions.Count > 0)
		{
			Console.Error.WriteLine(Engine.exceptions.Count + " script exceptions");
			return 1;
		}
		return 0;
	}
}
