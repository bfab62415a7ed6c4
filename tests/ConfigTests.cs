using System.Globalization;
using System.Text;
using Xunit;

public class ConfigTests : SceneTest
{
	[Fact]
	public void TablesLoadFromTheShippedFiles()
	{
		AiCfgInstance row = AiConfig.getCfg(1);
		Assert.Equal(new[] { 0f, 40f }, row.f_strategy_NoTarget);
		Assert.Equal(new[] { 40f, 70f }, row.f_strategy_FollowDelay);
		Assert.Equal(new[] { 70f, 90f }, row.f_strategy_AttackNearest);
		Assert.Equal(new[] { 90f, 100f }, row.f_strategy_SmartAttackNearest);
		Assert.Equal(3f, row.speed);
		Assert.NotNull(AiConfig.getCfg(0));
		Assert.Null(AiConfig.getCfg(99));

		Assert.Equal(2, AiRateConfig.getCfg(0.45f).id);
		Assert.Equal(1, AiRateConfig.getCfg(0.3f).id);
		Assert.Null(AiRateConfig.getCfg(1.5f));
		GuidAiCfgInstance guide = AiRateConfig.Instance._guidAi_list[2];
		Assert.Equal(2.5f, guide.moveSpeed);
		Assert.Equal(new[] { 50f, 100f }, guide.f_strategy_FollowDelay);

		DataRuntime data = DataRuntime.Instance;
		foreach (var scoreAndLevel in new[] { (5, 0), (10, 0), (11, 1), (30, 1), (31, 2), (500, 5) })
		{
			data.PlayerScore = scoreAndLevel.Item1;
			Assert.Equal(scoreAndLevel.Item2, data.getScoreLevel());
		}
	}

	[Fact]
	public void CsvReadsFromResourcesByName()
	{
		var csv = new CSV();
		Assert.True(csv.loadFileFromResources("AiConfig.csv"));
		Assert.Equal(6, csv.getCount());
		Assert.Equal(2, csv.getInt(2, "id"));
		Assert.Equal(3.5f, csv.getFloat(2, "speed"));
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { Assert.Equal(3.5f, csv.getFloat(2, "speed")); }
		finally { CultureInfo.CurrentCulture = culture; }
		Assert.Equal("3.5", csv.getString(2, 1));
		Assert.Equal(string.Empty, csv.getString(2, "nothing"));
		Assert.Equal(0, csv.getInt(99, "id"));
		Assert.True(new CSV().loadFileFromResources("ParagraphConfig"));
		Assert.False(new CSV().loadFileFromResources("Missing.csv"));

		var withMark = new CSV();
		Assert.True(withMark.loadDataPublic(Encoding.UTF8.GetPreamble().Length == 3 ? new byte[] { 0xEF, 0xBB, 0xBF, (byte)'i', (byte)'d', (byte)'\n', (byte)'7' } : null));
		Assert.Equal(7, withMark.getInt(1, "id"));
		Assert.False(withMark.loadDataPublic(new byte[0]));
		Assert.Equal(2, withMark.getCount());
	}
}
