/*
 * Plays the hub scene "002" from seeded GlobalVariable values and checks three of its panels. Each
 * test seeds state inside Play.Fresh and lets the scene run with Play.Wait. It then reads the UI
 * through Commands.Resolve, Play.Text and Play.Sprite, presses buttons with Play.Do "send"
 * commands, and checks saved values in Play.Prefs. The two reward tests repeat every claim to show
 * that a reward pays only once.
 */
using System.Collections.Generic;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

// Jobs 13-15: the leaderboard, the login reward and the tasks.
public class HubTests
{
	/// <summary>
	/// Builds one leaderboard row from a name and a score.
	/// </summary>
	static RankingsData Entry(string name, int score)
	{
		return new RankingsData { DT_Name = name, DT_Score = score };
	}

	[Fact]
	public void LeaderboardListsPlayersByScoreWithThePlayersRank()
	{
		Play.Fresh("002", () =>
		{
			GlobalVariable.userName = "Tester";
			GlobalVariable.maxScore = 420000;
			// The rows are given out of order; the expected rows sort them by score, highest
			// first, so Tester at 420000 lands second.
			GlobalVariable.listRanking = new List<RankingsData> { Entry("Player01", 150000), Entry("Tester", 420000), Entry("Player08", 500000), Entry("Player03", 250000) };
		});
		Play.Wait(0.1f);
		Transform grid = Commands.Resolve("Grid").transform;
		Assert.Equal(new[] { "ranking00", "ranking01", "ranking02", "ranking03" }, Enumerable.Range(0, 4).Select(i => grid.GetChild(i).gameObject.name));
		Assert.Equal(new[] { "Player08", "Tester", "Player03", "Player01" }, Enumerable.Range(0, 4).Select(i => Play.Text("ranking0" + i + "/Name")));
		Assert.Equal(new[] { "500000", "420000", "250000", "150000" }, Enumerable.Range(0, 4).Select(i => Play.Text("ranking0" + i + "/Score")));
		Assert.Equal(new[] { "1", "2", "3", "4" }, Enumerable.Range(0, 4).Select(i => Play.Text("ranking0" + i + "/RankingNum")));
		Assert.Equal(-300f, Commands.Resolve("ranking03").transform.localPosition.y);
		// Every row but the top one draws a random avatar.
		Assert.Null(Commands.Resolve("ranking00/picture").GetComponent("RandomPicture"));
		Assert.All(Enumerable.Range(1, 3), i => Assert.NotNull(Commands.Resolve("ranking0" + i + "/picture").GetComponent("RandomPicture")));
		Assert.All(Enumerable.Range(1, 3), i => Assert.EndsWith("ji00101", Play.Sprite("ranking0" + i + "/picture")));
		// The player's own summary repeats the rank, name and score of the second row.
		Assert.Equal(new[] { "2", "Tester", "420000" }, new[] { Play.Text("MyRank"), Play.Text("MyName"), Play.Text("MyScore") });
	}

	[Fact]
	public void LoginRewardPaysTodaysGoldOnce()
	{
		Play.Fresh("002", () =>
		{
			GlobalVariable.sg_LoginRewardId = 3;
			GlobalVariable.sg_LoginFlag = 1;
			GlobalVariable.sg_GoldNum = 100;
		});
		Play.Wait(0.1f);
		// With sg_LoginRewardId 3, only days 1 and 2 show lingqu, and day 3 carries the guang
		// highlight.
		Assert.Equal(new[] { true, true, false, false }, new[] { 1, 2, 3, 4 }.Select(d => Commands.Resolve("DayUI/" + d + "/lingqu").activeSelf));
		Assert.True(Commands.Resolve("DayUI/3/guang").activeSelf);
		Assert.Equal("baoxiang", Play.Sprite("DayUI/3/baoxiang"));
		Assert.Equal("baoxiang_1", Play.Sprite("DayUI/7/baoxiang"));

		// Gold goes from 100 to 800, so today's reward is 700. The saved reward id moves from 3 to
		// 4 and the flag drops to 0.
		Play.Do("send Reward GetRewards");
		Assert.Equal("800", Play.Text("Reward/Gold"));
		Assert.True(Commands.Resolve("DayUI/3/lingqu").activeSelf);
		Assert.Contains("goldNum=800", Play.Prefs());
		Assert.Contains("loginRewardId=4", Play.Prefs());
		Assert.Contains("loginRewardFlag=0", Play.Prefs());
		Assert.False(Commands.Resolve("RewardsButton").GetComponent<UIButton>().isEnabled);

		Play.Wait(1.5f);
		Assert.Equal(610f, Commands.Resolve("LogUI").transform.localPosition.x);
		Assert.False(Commands.Resolve("LogUI").activeSelf);
		Assert.All(new[] { "Show_Btn0", "Show_Btn1", "Show_Btn2", "Button" }, name => Assert.True(Commands.Resolve(name).activeSelf));
		// A second claim after the panel has closed must leave the gold at 800.
		Play.Do("send Reward GetRewards");
		Assert.Equal(800, GlobalVariable.sg_GoldNum);
	}

	[Fact]
	public void TaskRewardsArePaidOnceAndTheChallengeAdvances()
	{
		Play.Fresh("002", () =>
		{
			GlobalVariable.sg_DayTaskNum = 41;
			GlobalVariable.sg_IsDayTask = 1;
			GlobalVariable.sg_ChallengeTaskNum = 40;
			GlobalVariable.sg_IsChallengeTask = 1;
			GlobalVariable.sg_GoldNum = 100;
		});
		Play.Wait(0.1f);
		Assert.Equal("目标：单局分数达到100000", Play.Text("DayLabel"));
		Assert.Equal("400金币", Play.Text("DayReward"));
		Assert.Equal("目标：分数达到800000", Play.Text("ChallengeLabel"));
		Assert.Equal("kelingqu", Play.Sprite("Dyiwancheng"));
		// While a reward can be claimed, the task button's sprite differs between these two reads
		// taken 0.5 seconds apart.
		string first = Play.Sprite("TaskButton");
		Play.Wait(0.5f);
		Assert.NotEqual(first, Play.Sprite("TaskButton"));

		// Opens the day task, then claims twice: 100 gold plus one 400 reward gives 500, which
		// shows that the second claim paid nothing.
		Play.Do("send Task DayTask");
		Play.Do("send Task DayGetRewards");
		Play.Do("send Task DayGetRewards");
		Assert.Equal(500, GlobalVariable.sg_GoldNum);
		Assert.Equal("500", Play.Text("Task/Gold"));
		Assert.Contains("goldNum=500", Play.Prefs());
		Assert.Contains("dayTaskStatus=0", Play.Prefs());

		Play.Do("send Task ChallengeTask");
		Assert.Equal("45钻", Play.Text("ChallengeReward"));
		// Two claims add the 45 diamonds only once. Afterwards the stored challenge index is 0 and
		// TaskID is blank.
		Play.Do("send Task cGetRewards");
		Play.Do("send Task cGetRewards");
		Assert.Equal(45, GlobalVariable.sg_DiamondNum);
		Assert.Contains("challengeTaskNum=0", Play.Prefs());
		Assert.Equal("挑战任务已全部完成", Play.Text("ChallengeLabel"));
		Assert.Equal("", Play.Text("TaskID"));

		// Nothing is left to claim: the task button stops alternating.
		Play.Wait(1f);
		Assert.Equal("renwu0", Play.Sprite("TaskButton"));
		Assert.True(Commands.Resolve("m_Task").activeSelf);
	}
}
