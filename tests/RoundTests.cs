using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
	[Fact]
	public void WonRoundSavesProgressAndBuildsTheNextMap()
	{
		Assert.Equal(GameState.Starting, loop.gameState);
		Assert.Equal(1, DataRuntime.Instance._mapID);
		Assert.Equal(3, ais.Count);
		Assert.Equal(3, ais.Select(a => a.ballInfoItem.Name).Distinct().Count());
		AiCfgInstance tuning = AiConfig.getCfg((int)AiRateConfig.getCfg(0.1f).ai[0]);
		Assert.All(ais, a => Assert.Equal(tuning.speed, a.speed));
		Play();
		foreach (AIBall ai in ais)
		{
			Assert.True(Program.SwingUntilHit(player, ai));
			PushOff(ai);
		}
		Assert.True(Program.Until(() => loop.gameState == GameState.Settlement));
		Assert.Equal(2, PlayerPrefs.GetInt("playerBallLevel"));
		Assert.Equal(5, PlayerPrefs.GetInt("ParagraphScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayCount"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("WinRate"));
		Assert.Equal(3, PlayerPrefs.GetInt("killCount"));
		Assert.Equal(1, loop.GetRank());
		Assert.Equal(3, loop.GetKillNum());
		Assert.Equal("Rank 1\nKills 3", UIManager.Instance.resultText.text);

		UIManager.Instance.hasContinue = true;
		BallController old = balls;
		Assert.True(Program.Until(() => loop.gameState == GameState.Starting && loop.ballController != old));
		Assert.Equal(2, DataRuntime.Instance._mapID);
		Assert.True(old == null);
	}

	[Fact]
	public void LostRoundCountsTheFailureAndNamesTheKiller()
	{
		PlayerPrefs.SetInt("WinCount", 1);
		Play();
		Assert.True(Program.SwingUntilHit(ais[0], player));
		PushOff(player);
		Assert.True(Program.Until(() => loop.gameState == GameState.Settlement));
		Assert.Equal(1, PlayerPrefs.GetInt("failedCount"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("WinRate"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerBallLevel", 1));
		Assert.Equal(ais[0].ballInfoItem.Name, loop.GetKillerName());
		Assert.Equal(4, loop.GetRank());
		Assert.Contains("Knocked out by " + ais[0].ballInfoItem.Name, UIManager.Instance.resultText.text);

		UIManager.Instance.hasContinue = true;
		BallController old = balls;
		Assert.True(Program.Until(() => loop.gameState == GameState.Starting && loop.ballController != old));
		Refresh();
		Play();
		PushOff(player);
		Assert.True(Program.Until(() => loop.gameState == GameState.Settlement));
		Assert.Null(loop.GetKillerName());
		Assert.Equal("Rank 4\nKills 0", UIManager.Instance.resultText.text);
	}
}
