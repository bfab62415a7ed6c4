using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	JoyPanelEventReader Joystick() { return GameObject.Find("PlayerEvent").GetComponent<JoyPanelEventReader>(); }

	[Fact]
	public void JoystickRunsTurnsAndStops()
	{
		Play();
		Vector3 start = player.transform.position;
		Joystick().OnEvent(new JoyPanelEventData { strType = "pointDown" });
		Assert.True(PlayerBall.autoRun);
		Assert.True(player.FirstTouched);
		loop.RotatePlayerBall(new Vector3(1, 0, 0));
		Assert.Equal(90f, player.transform.eulerAngles.y, 1);
		Engine.RunSeconds(1f);
		Assert.Equal(start.x + player.speed, player.transform.position.x, 1);
		Assert.Equal(start.z, player.transform.position.z, 1);

		Joystick().OnEvent(new JoyPanelEventData { strType = "pointUp" });
		Assert.False(PlayerBall.autoRun);
		Engine.RunSeconds(2f);
		Assert.InRange(player.GetComponent<Rigidbody>().velocity.magnitude, 0f, 0.2f);
	}

	[Fact]
	public void DashPushesOnlyAMovingBall()
	{
		Play();
		loop.ImpluseForce();
		Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
		Joystick().OnEvent(new JoyPanelEventData { strType = "pointDown" });
		Engine.RunFrames(2);
		loop.ImpluseForce();
		Assert.InRange(player.GetComponent<Rigidbody>().velocity.magnitude, player.speed + 49f, player.speed + 50f);
	}

	[Fact]
	public void ChosenSkinsAreSavedAndWorn()
	{
		SkinDataHolder holder = GameObject.Find("Config").transform.Find("skinconfig").GetComponent<SkinDataHolder>();
		Transform gloves = GameObject.Find("SkinScreen").transform.Find("Gloves");
		Assert.Equal(3, gloves.childCount);
		Assert.Equal(holder.gloves[2].icon, gloves.GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite);
		gloves.GetChild(2).GetChild(0).GetComponent<SkinSetAction>().SetAction();
		Assert.Equal(2, PlayerPrefs.GetInt("gloveSkin"));
		Assert.True(GameObject.Find("Audio").transform.Find("bo").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(holder.gloves[2].meshMat, GameObject.Find("menuSkinBall").GetComponent<SkinChange>().glove.GetComponent<SkinnedMeshRenderer>().material);
		SkinChange worn = player.ball.GetComponent<SkinChange>();
		Assert.Equal(holder.gloves[2].meshMat, worn.glove.GetComponent<SkinnedMeshRenderer>().material);

		Assert.Equal(1, DataRuntime.Instance.playerSkin);
		foreach (int expected in new[] { 2, 3, 0 })
		{
			loop.ChangePlayerBallSkin(true);
			Assert.Equal(expected, PlayerPrefs.GetInt("palyerBallSkin"));
			Assert.Equal(worn.bodySkins[expected], worn.body.material);
		}
		loop.ChangePlayerBallSkin(false);
		Assert.Equal(3, DataRuntime.Instance.playerSkin);
		Assert.Equal(worn.bodySkins[3].color, worn.GetTextureColor());
	}

	[Fact]
	public void ProgressSurvivesARestartAndShowsTheRank()
	{
		DataRuntime data = DataRuntime.Instance;
		data.SavePlayerLevel(4);
		data.PlayerScore = 33;
		data.SaveKillCount(2);
		data.SaveKillCount(2);
		data.SavePlayerSkin(3);
		data.SavePlayerName("Ann");
		data.OnGameEnd();

		DataRuntime restarted = new GameObject("restart").AddComponent<DataRuntime>();
		Assert.Same(restarted, DataRuntime.Instance);
		Assert.Equal(4, restarted.level);
		Assert.Equal(33, restarted.PlayerScore);
		Assert.Equal(4, restarted.killCount);
		Assert.Equal(3, restarted.playerSkin);
		Assert.Equal("Ann", restarted.playerName);
		Assert.Equal(1, restarted.PlayCount);
		Assert.True(restarted.nameEditHasShown);

		loop.UpdateParagraphText();
		Assert.Equal("2", loop.paragraphText.text);
		Grade.Instance.GetGrade();
		Assert.Equal("rank2", Grade.Instance.GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
		Assert.Equal("Ann", Grade.Instance.transform.Find("text").GetComponent<UnityEngine.UI.Text>().text);
	}
}
