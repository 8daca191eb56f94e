/*
 * Plays rounds through Play's helpers to check how a round opens and how swaps are handled. Each
 * test starts from Play.Round or Play.Fresh, sets a known board, taps or drags through Commands,
 * then advances the engine by fixed times. Those times land either mid-animation or after things
 * settle. It then reads the board array, tile positions, the score label and UI objects. All tests
 * share static GlobalVariable state, which Play.Fresh resets, and the assembly turns off parallel
 * test runs.
 */
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

// Jobs 1-3: starting a round, tap swaps and drag swaps.
public class RoundTests
{
	/// <summary>
	/// Checks rows and columns in one pass. For a fixed i, j from 0 to 4 tests row i at columns j
	/// to j+2 and column i at rows j to j+2, which gives 35 windows each way on the 7x7 board.
	/// </summary>
	static bool ThreeInARow(int[,] map)
	{
		for (int i = 0; i < 7; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if ((map[i, j] == map[i, j + 1] && map[i, j] == map[i, j + 2]) || (map[j, i] == map[j + 1, i] && map[j, i] == map[j + 2, i]))
				{
					return true;
				}
			}
		}
		return false;
	}

	[Fact]
	public void StartButtonStartsARound()
	{
		Play.Fresh();
		Play.Do("click StartButton");
		Play.Wait(0.5f);
		// Fresh loads scene 002. The start button must switch to scene 001, where the Ready banner
		// is already scaled up half a second in.
		Assert.Equal("001", Engine.LoadedScene);
		GameMain gm = Commands.Game();
		Assert.True(Commands.Resolve("Ready").transform.localScale.x > 0f);

		// After four more seconds both banners are gone. The generated board must hold only values
		// 1-6, with no ready-made three and no locked cell.
		Play.Wait(4f);
		Assert.False(Commands.Resolve("Ready").activeSelf);
		Assert.False(Commands.Resolve("Go").activeSelf);
		Assert.All(gm.MyMapData.Cast<int>(), v => Assert.InRange(v, 1, 6));
		Assert.False(ThreeInARow(gm.MyMapData));
		Assert.Empty(gm.m_LockList);

		// A tap selects the tile: the yellow one shows its own selected sprite.
		Play.SetBoard(gm, Play.Dead());
		Play.Do("tap 0 4");
		Assert.Equal("huangji00101", gm.MyAnimal[0, 4].transform.Find("mAnimal").GetComponent<UISprite>().spriteName);

		Play.Wait(3f);
		Assert.Equal("58", Play.Text("Time"));
		Assert.True(Commands.Resolve("TimeBar").GetComponent<UISlider>().sliderValue < 1f);
	}

	[Fact]
	public void TapSwapThatMatchesClearsScoresAndRefills()
	{
		GameMain gm = Play.Round();
		int[,] board = Play.OneMove();
		// The 6 at 2 2 swaps down into row 3, which then starts 6 6 6. At 0.3 s those three cells
		// are still empty and the score already reads 350.
		Play.Move(gm, board, "2 2", "3 2");
		Play.Wait(0.3f);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { gm.MyMapData[3, 0], gm.MyMapData[3, 1], gm.MyMapData[3, 2] });
		Assert.Equal(350, Play.Score());

		// The tiles above fell one row and new ones filled the top: the swapped-out tile is back in row 3.
		Play.Wait(0.5f);
		Assert.Equal(0, Play.Count(gm, v => v == 0));
		// Gravity trace: each cleared cell in row 3 takes the tile one row above it, so 3 0 gets
		// the old 2 0. Column 1 also shifts, so 1 1 now holds the old 0 1. Cell 3 2 gets back the
		// tile that was swapped up to 2 2.
		Assert.Equal(board[2, 0], gm.MyMapData[3, 0]);
		Assert.Equal(board[3, 2], gm.MyMapData[3, 2]);
		Assert.Equal(board[0, 1], gm.MyMapData[1, 1]);
	}

	[Fact]
	public void TapSwapWithoutMatchMovesBack()
	{
		GameMain gm = Play.Round();
		Play.Move(gm, Play.Dead(), "0 0", "0 1");
		// Every swap on the dead board fails. At 0.1 s tile 0 0 is away from its home (0, 0, -2),
		// and by 0.7 s both tiles are home, one column being 90 units apart. The data is unchanged
		// and no score is added.
		Play.Wait(0.1f);
		Assert.NotEqual(new Vector3(0f, 0f, -2f), gm.MyAnimal[0, 0].transform.localPosition);

		Play.Wait(0.6f);
		Assert.Equal(Play.Dead(), gm.MyMapData);
		Assert.Equal(new Vector3(0f, 0f, -2f), gm.MyAnimal[0, 0].transform.localPosition);
		Assert.Equal(new Vector3(90f, 0f, -2f), gm.MyAnimal[0, 1].transform.localPosition);
		Assert.Equal(0, Play.Score());
		// The "tapped" answer shows that taps are accepted again once the tiles are back.
		Assert.Equal("tapped 0 0", Play.Do("tap 0 0"));
	}

	[Fact]
	public void DragOntoANeighbourSwaps()
	{
		GameMain gm = Play.Round();
		Play.SetBoard(gm, Play.OneMove());
		// Dragging 2 2 down makes the same swap as tapping 2 2 and then 3 2, so the same three
		// clear for the same 350.
		Play.Do("drag 2 2 down");
		Play.Wait(0.3f);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { gm.MyMapData[3, 0], gm.MyMapData[3, 1], gm.MyMapData[3, 2] });
		Assert.Equal(350, Play.Score());
		Play.Wait(1.5f);
		Assert.Equal(0, Play.Count(gm, v => v == 0));
	}

	[Fact]
	public void SwapsNeedDifferentNeighbours()
	{
		GameMain gm = Play.Round();
		// Cells two apart do not swap, so tile 0 2 stays at x = 180. Two equal 6s side by side do
		// not swap either, so tile 0 0 stays at x = 0 and nothing is scored.
		Play.Move(gm, Play.Board("6.6...."), "0 0", "0 2");
		Play.Wait(0.5f);
		Assert.Equal(new Vector3(180f, 0f, -2f), gm.MyAnimal[0, 2].transform.localPosition);

		Play.Move(gm, Play.Board("66....."), "0 0", "0 1");
		Play.Wait(0.5f);
		Assert.Equal(new Vector3(0f, 0f, -2f), gm.MyAnimal[0, 0].transform.localPosition);
		Assert.Equal(0, Play.Score());
	}

	[Fact]
	public void ASecondRoundStartsWithFullTimeAndNoScore()
	{
		GameMain gm = Play.Round(() => { GlobalVariable.isPlayer = true; GlobalVariable.sg_PowerLevel = 1; });
		Play.Move(gm, Play.OneMove(), "2 2", "3 2");
		Play.Wait(1.5f);
		// After one scoring move the clock is cut to 20, and eight seconds bring up the end
		// screen.
		GlobalVariable.GameTime = 20;
		Play.Wait(8f);
		Assert.True(Commands.Resolve("m_EndUI").activeSelf);

		// Starting again from the hub must give a fresh round. Time reads 63 and TotalScore is 0.
		// Ten seconds on, the bar equals GameTime over 1260 to three places and the round is still
		// running.
		Play.Do("scene 002");
		Play.Do("click StartButton");
		Play.Wait(4.5f);
		Assert.Equal("63", Play.Text("Time"));
		Assert.Equal(0, GlobalVariable.TotalScore);
		Play.Wait(10f);
		Assert.Equal(GlobalVariable.GameTime / 1260f, Commands.Resolve("TimeBar").GetComponent<UISlider>().sliderValue, 3);
		Assert.False(Commands.Resolve("m_EndUI").activeSelf);
	}
}
