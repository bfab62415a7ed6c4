using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's ball: rolls along its facing while the joystick is held, turns to the drag, and
/// carries the camera and the spotlight with it.
/// </summary>
public class PlayerBall : Ball
{
	public countDown ctd;
	public GameObject goSpotLightMesh;
	public float cameraDistance = 10f;
	public refreshNameAdnDuanWei headInfo;

	/// <summary>
	/// True while the joystick is held.
	/// </summary>
	public static bool autoRun;
	public bool FirstTouched;

	public static float getWinRate() {
		return PlayerPrefs.GetFloat("WinRate", 0);
	}

	protected override void Start() {
		base.Start();
		ballInfoItem = new BallInfoItem();
		ballInfoItem.Name = DataRuntime.Instance.playerName;
		ballInfoItem.Country = MainLoop.Instance.PlayerCountryCode;
		wearSkin();
	}

	public override bool isPlayer() {
		return true;
	}

	public override int getQiHuoCount() {
		return 3;
	}

	/// <summary>
	/// The AI's rule: the stacks raise the swing rate up to 8 stacks, a large swing takes 1.5 a
	/// second, and a swing is allowed once a period has passed since the last one.
	/// </summary>
	public override bool canSwing() {
		if (attackRate_add > 8.0f) {
			attackRate_add = 8.0f;
		}
		realAttackRate = fTimePerAttack + attackRate_add * 0.08f * fTimePerAttack;
		if (canSwingLargeImpluse()) {
			realAttackRate = 1.5f;
		}
		if (_fPassTimeAttack > 1 / realAttackRate) {
			_fPassTimeAttack = 0;
			return true;
		}
		return false;
	}

	protected override void FixedUpdate() {
		if (Die || MainLoop.Instance.gameState == GameState.Readying || MainLoop.Instance.gameState == GameState.WillEnterReady) {
			base.FixedUpdate();
			return;
		}
		if (ballController.balls.Count == 1) {
			WinUpdate();
			return;
		}
		if (disableAuto) {
			base.FixedUpdate();
			return;
		}
		// Rolls along its facing, never slower than a dash that is still fading; released, it
		// slides to a halt.
		if (autoRun) {
			currentSpeedTemp = getBallSpeed();
			rb.velocity = transform.forward * Mathf.Max(currentSpeedTemp, rb.velocity.magnitude);
		}
	}

	protected override void LateUpdate() {
		base.LateUpdate();
		Camera cam = Camera.main;
		if (!cam.GetComponent<CameraWin>().enabled) {
			cam.transform.position = transform.position - cam.transform.forward * cameraDistance;
		}
		Vector3 pos = transform.position;
		goSpotLightMesh.transform.position = new Vector3(pos.x, goSpotLightMesh.transform.position.y, pos.z);
	}

	protected override Color GetColor() {
		return ball.GetComponent<SkinChange>().GetTextureColor();
	}

	/// <summary>
	/// Faces the drag on the screen (x right, y up), seen from the camera's side of the map.
	/// </summary>
	public void onDrag(Vector3 direction) {
		if (direction.x == 0 && direction.y == 0) {
			return;
		}
		Vector3 ground = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0) * new Vector3(direction.x, 0, direction.y);
		transform.rotation = Quaternion.LookRotation(ground);
	}

	public void ChangePalyerBallSkin(bool next) {
		int count = ball.GetComponent<SkinChange>().bodySkins.Length;
		int skin = (DataRuntime.Instance.playerSkin + (next ? 1 : count - 1)) % count;
		DataRuntime.Instance.SavePlayerSkin(skin);
		wearSkin();
	}

	void wearSkin() {
		ball.GetComponent<SkinChange>().ChangeSkin(DataRuntime.Instance.playerSkin);
		ball.GetComponent<RefreshSkin>().Refresh();
	}

	/// <summary>
	/// Shows on the HUD how far the stacks are toward a super swing.
	/// </summary>
	public void setProgress(float value) {
		Transform hud = GameObject.Find("PlayerEvent").transform.Find("HUD");
		hud.Find("buffCount/progress").GetComponent<Image>().fillAmount = Mathf.Clamp01(value);
	}

	/// <summary>
	/// A ball knocked out by the player joins the round's kill list.
	/// </summary>
	protected override void AddScore(float score, Ball targetBall) {
		base.AddScore(score, targetBall);
		if (targetBall != null && targetBall.ballInfoItem != null) {
			ballController.killBallInfoList.Add(targetBall.ballInfoItem);
		}
	}

	/// <summary>
	/// When the player goes out, the round remembers who knocked it out.
	/// </summary>
	public override void BallWillExit() {
		base.BallWillExit();
		if (killerBallInfoItem != null) {
			ballController.killerName = killerBallInfoItem.Name;
		}
	}
}
