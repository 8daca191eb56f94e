/*
 * Checks the rules directly, mostly without playing moves. Task.DayTask and Task.ChallengeTask
 * read counters and TotalScore from GlobalVariable, and the Broadcaster routes callbacks by
 * message id. GameOver's gold is sampled across seeds, and effects spawned through m_SEMgr must
 * remove themselves. The first two tests do not call Play.Fresh, so they put back by hand the
 * state they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using GameHost;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: task goals, the broadcaster, the end-of-round gold, the effects ending themselves.
public class RuleTests
{
	[Fact]
	public void TaskGoalsAreMetAtTheirThresholds()
	{
		// (task, what counts, below the goal, the goal)
		var goals = new (int task, Action<int> count, int goal)[]
		{
			(41, n => GlobalVariable.TotalScore = n, 100000),
			(46, n => GlobalVariable.TotalScore = n, 600000),
			(47, n => GlobalVariable.sg_STCount = n, 2),
			(53, n => GlobalVariable.sg_STCount = n, 8),
			(54, n => GlobalVariable.sg_BombCount = n, 2),
			(57, n => GlobalVariable.sg_BombCount = n, 5),
			(58, n => GlobalVariable.sg_TTCount = n, 2),
			(60, n => GlobalVariable.sg_TTCount = n, 4),
			(61, n => GlobalVariable.sg_FourCount = n, 5),
			(62, n => GlobalVariable.sg_FourCount = n, 8),
			(63, n => GlobalVariable.sg_FourCount = n, 10),
			(64, n => GlobalVariable.sg_FiveCount = n, 1),
			(66, n => GlobalVariable.sg_FiveCount = n, 3),
		};
		// For each entry the counter is first set one below the goal, which must leave the status
		// 0 that was passed in. Set exactly to the goal, it must give 1; for example, task 47 is
		// unmet at sg_STCount 1 and met at 2. The counter is then put back to 0, because later
		// entries reuse the same counter.
		foreach (var g in goals)
		{
			g.count(g.goal - 1);
			Assert.Equal(0, Task.DayTask(g.task, 0));
			g.count(g.goal);
			Assert.Equal(1, Task.DayTask(g.task, 0));
			g.count(0);
		}
		// Challenge task 1 turns on at a TotalScore of 20000 and task 40 at 800000. Each is tested
		// one point below its threshold and at it.
		GlobalVariable.TotalScore = 19999;
		Assert.Equal(0, Task.ChallengeTask(1, 0));
		GlobalVariable.TotalScore = 20000;
		Assert.Equal(1, Task.ChallengeTask(1, 0));
		GlobalVariable.TotalScore = 799999;
		Assert.Equal(0, Task.ChallengeTask(40, 0));
		GlobalVariable.TotalScore = 800000;
		Assert.Equal(1, Task.ChallengeTask(40, 0));

		// Other numbers keep the status they were given.
		GlobalVariable.TotalScore = 10000000;
		// A TotalScore of 10000000 is above every threshold tested here, so a 1 from these numbers
		// would mean they were treated as tasks.
		Assert.Equal(0, Task.DayTask(40, 0));
		Assert.Equal(0, Task.DayTask(67, 0));
		Assert.Equal(0, Task.ChallengeTask(0, 0));
		Assert.Equal(0, Task.ChallengeTask(41, 0));
		// Put back so the high score does not stay in the static state.
		GlobalVariable.TotalScore = 0;
	}

	[Fact]
	public void BroadcasterDeliversToTheReceiversOfThatMessageUntilCleared()
	{
		// Clearing first means only the three receivers added below can be reached.
		Broadcaster.Clear();
		List<string> heard = new List<string>();
		Broadcaster.AddReceiver(GlobalMsg.MSG_ANIMAL_SELECTED, (s, e) => heard.Add("a" + ((ClickEvent)e).Row));
		Broadcaster.AddReceiver(GlobalMsg.MSG_ANIMAL_SELECTED, (s, e) => heard.Add("b" + s));
		Broadcaster.AddReceiver(GlobalMsg.MSG_ANIMAL_DRAG, (s, e) => heard.Add("drag"));
		// Both MSG_ANIMAL_SELECTED receivers run, in the order they were added, and each gets the
		// sender and the event. MSG_ANIMAL_SPECIAL has no receiver, so it adds nothing, and the
		// drag receiver is not called.
		Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_SELECTED, "x", new ClickEvent(4, 2));
		Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_SPECIAL, "x", new ClickEvent(1, 1));
		Assert.Equal(new[] { "a4", "bx" }, heard);

		// After Clear neither id reaches anyone, so the list keeps only its first two entries.
		Broadcaster.Clear();
		Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_SELECTED, "x", new ClickEvent(4, 2));
		Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_DRAG, "x", new DragEvent(0, 0, 1f, 1f));
		Assert.Equal(2, heard.Count);
	}

	[Fact]
	public void EndOfRoundGoldFollowsTheScoreBandsWithin10To1000()
	{
		// For each band the score is fixed and GameOver is sent 40 times, under seeds 0-39,
		// reading the Gold label each time. The lowest and highest gold seen must both fall in the
		// band; for example, a score of 200000 must give 14 to 843.
		GameMain gm = Play.Round(() => GlobalVariable.isPlayer = true);
		// (score, lowest and highest gold the band allows)
		foreach (var band in new[] { (0, 10, 44), (50000, 10, 102), (100000, 10, 339), (200000, 14, 843), (300000, 44, 1000), (500000, 111, 1000) })
		{
			List<int> golds = new List<int>();
			for (int seed = 0; seed < 40; seed++)
			{
				UnityEngine.Random.seed = seed;
				GlobalVariable.TotalScore = band.Item1;
				gm.gameObject.SendMessage("GameOver");
				golds.Add(int.Parse(Play.Text("m_EndUI/Gold")));
			}
			Assert.InRange(golds.Min(), band.Item2, band.Item3);
			Assert.InRange(golds.Max(), band.Item2, band.Item3);
			// The limits must also be reached: a score of 0 hits the floor of 10 for some seed,
			// and 500000 hits the ceiling of 1000.
			if (band.Item1 == 0)
			{
				Assert.Contains(10, golds);
			}
			if (band.Item1 == 500000)
			{
				Assert.Contains(1000, golds);
			}
		}
		// Forty GameOver calls per band on the same object must log no engine error.
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EffectsEndThemselves()
	{
		GameMain gm = Play.Round();
		GameObject board = Commands.Resolve("_Animal");
		// Each call spawns one object. The two score-word effects are named after the word passed,
		// and the others carry the (Clone) suffix.
		gm.m_SEMgr.CreatScoresAni("perfect", board);
		gm.m_SEMgr.CreatScoresAni("cool", board);
		gm.m_SEMgr.CreataScoresAnimation(new Vector3(90f, -90f, 0f), 350f, board);
		gm.m_SEMgr.CreataSuperScoresAni(new Vector3(90f, -90f, 0f), 700f, board);
		gm.m_SEMgr.CreateTractor(board);
		gm.m_SEMgr.CreateBaoZha(gm.gameObject);
		gm.m_SEMgr.CreateLightning(90, -90, board, true);
		string[] effects = { "perfect", "cool", "Label(Clone)", "SuperFenShu(Clone)", "Tractor(Clone)", "baozha(Clone)", "shandian2(Clone)" };
		// At 0.3 s all seven effects exist and the score label is fully opaque. By 1.8 s it has
		// begun to fade, and by 3.3 s every effect must have destroyed itself.
		Play.Wait(0.3f);
		Assert.All(effects, name => Assert.True(Play.Exists(name), name));
		Assert.Equal(1f, Commands.Resolve("Label(Clone)").GetComponent<UILabel>().alpha);
		Play.Wait(1.5f);
		Assert.True(Commands.Resolve("Label(Clone)").GetComponent<UILabel>().alpha < 1f);
		Play.Wait(1.5f);
		Assert.All(effects, name => Assert.False(Play.Exists(name), name));
	}
}
