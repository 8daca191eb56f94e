/*
 * Plays the special tiles and the timed events, then reads the board, the score, GlobalVariable
 * counters and named scene objects. Boards come from Play.Board, with 13 and 15 written as d and
 * f; 16 is set directly. MatchUntil repeats one scoring move at the bottom so that events which
 * come with the match count appear without being placed by hand. Several tests pass setup to Round
 * so that GlobalVariable fields or data files are set after Fresh resets them and before the scene
 * starts.
 */
using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

// Jobs 4-12: sheep, bull, change witch, tractor, Super Time, hint, dead board, time out, sheep bomb.
public class SpecialTests
{
	static int[] Cells(GameMain gm, params (int r, int c)[] cells)
	{
		// Reads the values at the given (row, column) pairs, in the order given, so several cells
		// can be compared to one array.
		return cells.Select(p => gm.MyMapData[p.r, p.c]).ToArray();
	}

	// Makes one move at the bottom of a fresh board and plays it out, until the board holds the wanted thing.
	static void MatchUntil(GameMain gm, Func<bool> done)
	{
		// Each pass puts back the dead board with a single move in rows 5-6: the 6 at 5 2 drops
		// next to the 6s at 6 0 and 6 1. The 2.5 s wait covers the clear and the refill, and at
		// most 30 passes are tried before done must hold.
		for (int i = 0; i < 30 && !done(); i++)
		{
			Play.Move(gm, Play.Board(".......", ".......", ".......", ".......", ".......", "..6....", "66....."), "5 2", "6 2");
			Play.Wait(2.5f);
		}
		Assert.True(done());
	}

	[Fact]
	public void FourInARowLeavesASheepThatClearsItsBlock()
	{
		GameMain gm = Play.Round();
		// The 6 fills the gap in 6 6 _ 6, making four in row 3. The cell it lands on, 3 2, must
		// become 13, and the four-count rises to 1.
		Play.Move(gm, Play.Board(".......", ".......", "..6....", "66.6..."), "2 2", "3 2");
		Play.Wait(0.8f);
		Assert.Equal(13, gm.MyMapData[3, 2]);
		Assert.Equal(1, GlobalVariable.sg_FourCount);

		Play.Wait(2f);
		int before = Play.Score();
		// The 6 moved down to 3 5 sits beside the 6 at 3 4 and the 13 at 3 3. Within 0.3 s the 3x3
		// block around 3 3 must be empty, with 700 added.
		Play.Move(gm, Play.Board(".......", ".......", ".....6.", "...d6.."), "2 5", "3 5");
		Play.Wait(0.3f);
		for (int i = 2; i <= 4; i++)
		{
			Assert.Equal(new[] { 0, 0, 0 }, Cells(gm, (i, 2), (i, 3), (i, 4)));
		}
		Assert.Equal(before + 700, Play.Score());
	}

	[Fact]
	public void FiveInALineLeavesABullThatClearsItsRowAndColumn()
	{
		GameMain gm = Play.Round();
		// Filling the gap in 6 6 _ 6 6 makes five in a row, and the landing cell must become 15.
		Play.Move(gm, Play.Board(".......", ".......", "..6....", "66.66.."), "2 2", "3 2");
		Play.Wait(0.8f);
		Assert.Equal(15, gm.MyMapData[3, 2]);
		Assert.Equal(1, GlobalVariable.sg_FiveCount);

		Play.Wait(2f);
		Play.SetBoard(gm, Play.Board(".......", ".......", ".......", "..f...."));
		int before = Play.Score();
		// A lone 15 fires on a single tap, with no swap. Row 3 and column 2 empty at once, at
		// least 20000 is added, and two lightning objects appear.
		Play.Do("tap 3 2");
		Assert.All(Enumerable.Range(0, 7), k => Assert.Equal(new[] { 0, 0 }, Cells(gm, (3, k), (k, 2))));
		Assert.True(Play.Score() >= before + 20000);
		Assert.Equal(2, Engine.SceneObjects().Count(o => o.name == "shandian2(Clone)"));
		// Each shocked tile shows its own colour, the black one included.
		Assert.Equal("xiongcanji00301", Play.Sprite("ESAni_3_4"));
		Assert.Equal("lanji00301", Play.Sprite("ESAni_3_3"));
		Play.Wait(1.5f);
		Assert.Equal(0, Play.Count(gm, v => v == 0));
	}

	[Fact]
	public void EveryTwentiethMatchBringsAChangeWitch()
	{
		GameMain gm = Play.Round();
		// Runs matches until exactly one 16 is present. Its flat index gives its cell; for
		// example, index 17 is row 2, column 3.
		MatchUntil(gm, () => Play.Count(gm, v => v == 16) == 1);
		int cell = gm.MyMapData.Cast<int>().ToList().IndexOf(16);
		// Every colour on the board, away from the tractor icon if one has come.
		int[,] board = Play.Board("6......");
		board[cell / 7, cell % 7] = 16;
		Play.SetBoard(gm, board);
		// An icon sits at column*90 and -row*90, and Colour skips the cell under it. With no icon,
		// (-1, 1) matches no cell.
		Vector3 icon = Play.Exists("TractorIcon") ? Commands.Resolve("TractorIcon").transform.localPosition : new Vector3(-1f, 1f, 0f);
		int Colour(int v) => Enumerable.Range(0, 49).Count(k => gm.MyMapData[k / 7, k % 7] == v && new Vector2(k % 7 * 90f, -(k / 7) * 90f) != (Vector2)icon);
		Assert.All(Enumerable.Range(1, 6), v => Assert.True(Colour(v) > 0));
		int score = Play.Score();
		// Tapping the 16 alone must empty its cell and leave exactly one value from 1-6 absent,
		// with at least 10000 added.
		Play.Do("tap " + cell / 7 + " " + cell % 7);
		Assert.Equal(0, gm.MyMapData[cell / 7, cell % 7]);
		Assert.Single(Enumerable.Range(1, 6), v => Colour(v) == 0);
		Assert.True(Play.Score() >= score + 10000);
	}

	[Fact]
	public void EveryTenthMatchDropsATractorThatClearsTheBottomRows()
	{
		GameMain gm = Play.Round();
		MatchUntil(gm, () => Play.Exists("TractorIcon"));
		Vector3 at = Commands.Resolve("TractorIcon").transform.localPosition;
		// The icon's position is turned into a cell on the same 90-unit grid.
		int r = (int)(-at.y / 90f), c = (int)(at.x / 90f);
		int[,] board = Play.Dead();
		// Builds a three through the icon's cell, with the swapped tile coming from the next row
		// toward the middle of the board. For example, an icon at 6 5 gives side -1 and other 5,
		// so 5 3 moves down beside 6 4 and 6 5.
		int side = c <= 4 ? 1 : -1, other = r > 0 ? r - 1 : r + 1;
		board[r, c] = 6;
		board[r, c + side] = 6;
		board[other, c + 2 * side] = 6;
		int before = Play.Score();
		Play.Move(gm, board, other + " " + (c + 2 * side), r + " " + (c + 2 * side));
		bool cleared = false;
		// Checks every 0.02 s, for up to one second, for the frame where rows 5 and 6 are both all
		// zero.
		for (int i = 0; i < 50 && !cleared; i++)
		{
			Play.Wait(0.02f);
			cleared = Enumerable.Range(0, 7).All(k => gm.MyMapData[5, k] == 0 && gm.MyMapData[6, k] == 0);
		}
		Assert.True(cleared);
		Play.Wait(0.1f);
		// The tractor counter must read 1, with the tractor out and its icon gone. It must remove
		// itself within two more seconds.
		Assert.Equal(1, GlobalVariable.sg_TTCount);
		Assert.True(Play.Exists("Tractor(Clone)"));
		Assert.False(Play.Exists("TractorIcon"));
		Assert.True(Play.Score() >= before + 36650);
		Play.Wait(2f);
		Assert.False(Play.Exists("Tractor(Clone)"));
	}

	[Fact]
	public void QuickMatchesFillTheChainBarForSuperTime()
	{
		GameMain gm = Play.Round();
		Play.SetBoard(gm, Play.Board("6..6..6", "6..6..6", ".66..6.", ".......", ".6.....", ".6.....", "6......"));
		// Four swaps run back to back with no wait between them. They fill column 0, column 3 and
		// column 6 in rows 0-2, then column 1 in rows 4-6. These quick matches must set sg_STCount
		// to 1 and show m_SupoerTime.
		foreach (string tap in new[] { "2 1", "2 0", "2 2", "2 3", "2 5", "2 6", "6 0", "6 1" })
		{
			Play.Do("tap " + tap);
		}
		Play.Wait(2f);
		Assert.Equal(1, GlobalVariable.sg_STCount);
		Assert.Equal("shangjindutiao_2", Play.Sprite("m_Chain/Foreground"));
		Assert.True(Play.Exists("m_SupoerTime"));

		// Scores are doubled while it lasts.
		Play.Move(gm, Play.OneMove(), "2 2", "3 2");
		Play.Wait(0.3f);
		Assert.Contains(Engine.SceneObjects(), o => o.name == "SuperFenShu(Clone)" && o.GetComponent<UILabel>().text == " + 700");

		// Three seconds later Super Time is over and the chain bar's sprite is back.
		Play.Wait(3f);
		Assert.Equal("shangjindutiao", Play.Sprite("m_Chain/Foreground"));
		Assert.False(Play.Exists("m_SupoerTime"));
	}

	[Fact]
	public void IdleShowsAHintThatTheNextMoveRemoves()
	{
		GameMain gm = Play.Round();
		Play.SetBoard(gm, Play.OneMove());
		// No hint shows after three idle seconds. By 4.5 s one is named for each cell of the only
		// move, as Prompt plus row_column, and making that move removes them.
		Play.Wait(3f);
		Assert.DoesNotContain(Engine.SceneObjects(), o => o.name.StartsWith("Prompt"));
		Play.Wait(1.5f);
		Assert.True(Play.Exists("Prompt2_2") && Play.Exists("Prompt3_0") && Play.Exists("Prompt3_1"));

		Play.Do("tap 2 2");
		Play.Do("tap 3 2");
		Play.Wait(0.3f);
		Assert.DoesNotContain(Engine.SceneObjects(), o => o.name.StartsWith("Prompt"));
	}

	[Fact]
	public void ABoardWithNoMoveIsReshuffled()
	{
		// After this move the tiles left and the seeded new ones make no move.
		GameMain gm = Play.Round();
		Play.Move(gm, Play.OneMove(), "2 2", "3 2");
		Play.Wait(1f);
		// The copy at 1 s is the board before the reshuffle. At 1.3 s tile 3 3 is shrunk below 90
		// and the data differs. A second later the scale is 100 again, the values are ordinary,
		// Barrier1 is hidden and taps are accepted.
		int[,] fallen = (int[,])gm.MyMapData.Clone();
		Play.Wait(0.3f);
		Assert.True(gm.MyAnimal[3, 3].transform.Find("mAnimal").localScale.x < 90f);
		Assert.NotEqual(fallen, gm.MyMapData);
		Play.Wait(1f);
		Assert.Equal(100f, gm.MyAnimal[3, 3].transform.Find("mAnimal").localScale.x);
		Assert.All(gm.MyMapData.Cast<int>(), v => Assert.InRange(v, 1, 6));
		Assert.False(Commands.Resolve("Barrier1").activeSelf);
		Assert.Equal("tapped 0 0", Play.Do("tap 0 0"));
	}

	[Fact]
	public void TimeOutFiresTheSpecialsAndShowsThePlayersEndScreen()
	{
		GameMain gm = Play.Round(() =>
		{
			GlobalVariable.isPlayer = true;
			GlobalVariable.userName = "Tester";
			GlobalVariable.sg_ChallengeTaskNum = 1;
			GlobalVariable.sg_DayTaskNum = 41;
			// The counter file is written inside setup because Fresh creates the data folder just
			// before calling it.
			System.IO.File.WriteAllLines(System.IO.Path.Combine(Play.DataPath, "Counter.txt"), new[] { "Tester,5" });
		});
		// A 13 at 1 1 and a 15 at 4 5 are on the board when 20 is left on the clock. At 3 s
		// Barrier2 is up but not the end screen. By 10 s no value above 7 is left and the end
		// screen is shown.
		Play.SetBoard(gm, Play.Board(".......", ".d.....", ".......", ".......", ".....f."));
		GlobalVariable.GameTime = 20;
		Play.Wait(3f);
		Assert.True(Commands.Resolve("Barrier2").activeSelf);
		Assert.False(Commands.Resolve("m_EndUI").activeSelf);
		Play.Wait(7f);
		Assert.Equal(0, Play.Count(gm, v => v > 7));
		Assert.True(Commands.Resolve("m_EndUI").activeSelf);
		int score = Play.Score();
		Assert.True(score >= 20700);
		Assert.Equal(score.ToString(), Play.Text("CurrentScore"));
		Assert.Equal(score.ToString(), Play.Text("MaxScore"));
		int gold = int.Parse(Play.Text("m_EndUI/Gold"));
		Assert.InRange(gold, 10, 1000);
		// The saved statuses match RuleTests' thresholds: a score of 20000 meets challenge task 1,
		// while day task 41 needs 100000.
		Assert.Contains("goldNum=" + gold, Play.Prefs());
		Assert.Contains("challengeTaskStatus=1", Play.Prefs());
		Assert.Contains("dayTaskStatus=0", Play.Prefs());
		// The name's line in Counter.txt now holds this round's score in place of 5.
		Assert.Equal(new[] { "Tester," + score }, System.IO.File.ReadAllLines(System.IO.Path.Combine(Play.DataPath, "Counter.txt")));
		Assert.Equal(11, GlobalVariable.listRanking.Count);
		Assert.False(Commands.Resolve("youkeUI").activeSelf);
	}

	[Fact]
	public void AGuestGetsTheGuestScreen()
	{
		// No setup is passed, so isPlayer keeps its program-start value. The round ends on the
		// guest screens and no prefs file is written.
		GameMain gm = Play.Round();
		GlobalVariable.GameTime = 20;
		Play.Wait(5f);
		Assert.True(Commands.Resolve("youkeUI").activeSelf);
		Assert.True(Commands.Resolve("youkepingzhang").activeSelf);
		Assert.False(Commands.Resolve("m_EndUI").activeSelf);
		Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Play.DataPath, "PlayerPrefs.txt")));
	}

	[Fact]
	public void SheepBombSendsTheBullDownTheBoard()
	{
		GameMain gm = Play.Round(() => GlobalVariable.sg_SleepLevel = 1);
		Assert.Equal("1", Play.Text("SheepNum"));
		Play.SetBoard(gm, Play.Dead());
		// Firing the bomb drops SheepNum to 0 and raises sg_BombCount. One frame later 11 cells
		// are locked: 5 in column 3 at rows 0-4, plus the 2x3 block at rows 5-6, columns 2-4.
		Play.Do("send GameMain GongNiuClick");
		Assert.Equal("0", Play.Text("SheepNum"));
		Assert.Equal(1, GlobalVariable.sg_BombCount);
		Play.Wait(0.02f);
		Assert.Equal(11, gm.m_LockList.Count);

		Play.Wait(0.3f);
		// Each dying-tile effect sits at x = 270, which is column 3. By 1 s the explosion exists,
		// the 11 cells are empty and the score is exactly 10000.
		Assert.All(Engine.SceneObjects().Where(o => o.name == "DieAnimation(Clone)"), o => Assert.Equal(270f, o.transform.localPosition.x));
		Play.Wait(0.7f);
		Assert.True(Play.Exists("baozha(Clone)"));
		Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(0, gm.MyMapData[i, 3]));
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, Cells(gm, (5, 2), (5, 3), (5, 4), (6, 2), (6, 3), (6, 4)));
		Assert.Equal(10000, Play.Score());

		// Settle runs until the board is full and unlocked; by then GongNiu(Clone) is gone.
		Play.Settle(gm);
		Assert.False(Play.Exists("GongNiu(Clone)"));
		Assert.Equal(0, Play.Count(gm, v => v == 0));

		// With no sheep left the button does nothing.
		Play.Do("send GameMain GongNiuClick");
		Assert.Equal(1, GlobalVariable.sg_BombCount);
		Assert.False(Play.Exists("GongNiu(Clone)"));
	}
}
