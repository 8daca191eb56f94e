using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Framework;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host's scenes fresh for each test, as a new run of the game would, and plays them.
static class Play
{
	public static string DataPath;

	// GlobalVariable's values at program start, put back before each test.
	static readonly FieldInfo[] globals = typeof(GlobalVariable).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] initial = globals.Select(f => f.GetValue(null)).ToArray();

	// A new data folder, GlobalVariable as at program start, then the scene.
	public static void Fresh(string scene = "002", Action setup = null)
	{
		DataPath = Path.Combine(Path.GetTempPath(), "match3-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataPath);
		Environment.SetEnvironmentVariable("GAME_DATA", DataPath);
		for (int i = 0; i < globals.Length; i++)
		{
			object value = initial[i];
			globals[i].SetValue(null, value is IList ? Activator.CreateInstance(value.GetType()) : value);
		}
		Broadcaster.Clear();
		UnityEngine.Random.seed = 11;
		if (setup != null)
		{
			setup();
		}
		Scenes.Start(scene);
	}

	// From the hub's start button to the first frame that takes taps; the timer is set long enough for any test.
	public static GameMain Round(Action setup = null)
	{
		Fresh("002", setup);
		Do("click StartButton");
		Wait(4.5f);
		GlobalVariable.GameTime = 100000;
		return Commands.Game();
	}

	public static string Do(string line)
	{
		string answer = Commands.Execute(line);
		Assert.DoesNotContain("error", answer);
		return answer;
	}

	public static void Wait(float seconds)
	{
		Engine.Run(seconds);
		Assert.Empty(Engine.Errors);
	}

	// Runs frames until no cell is locked or empty, cascades included.
	public static void Settle(GameMain gm)
	{
		for (int i = 0; i < 500 && (gm.m_LockList.Count > 0 || Count(gm, v => v == 0) > 0); i++)
		{
			Wait(0.02f);
		}
		Assert.Empty(gm.m_LockList);
	}

	// A board with no move at all (no two equal cells within two of each other in a row or column), values 1-5.
	public static int[,] Dead()
	{
		int[,] map = new int[7, 7];
		for (int i = 0; i < 7; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				map[i, j] = (i + 2 * j) % 5 + 1;
			}
		}
		return map;
	}

	// Rows written as strings of digits, "." for a dead-board cell; letters a-g are 10-16.
	public static int[,] Board(params string[] rows)
	{
		int[,] map = Dead();
		for (int i = 0; i < rows.Length; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				char c = rows[i][j];
				if (c != '.')
				{
					map[i, j] = char.IsDigit(c) ? c - '0' : c - 'a' + 10;
				}
			}
		}
		return map;
	}

	public static void SetBoard(GameMain gm, int[,] map)
	{
		Array.Copy(map, gm.MyMapData, map.Length);
		gm.Draw();
	}

	// The dead board with one move: tile 2 2 down onto 3 2 makes row 3 start with three 6s.
	public static int[,] OneMove()
	{
		return Board(".......", ".......", "..6....", "66.....");
	}

	// Sets the board, then taps the two tiles of a swap.
	public static void Move(GameMain gm, int[,] map, string first, string second)
	{
		SetBoard(gm, map);
		Do("tap " + first);
		Do("tap " + second);
	}

	public static int Count(GameMain gm, Func<int, bool> which)
	{
		return gm.MyMapData.Cast<int>().Count(which);
	}

	public static int Score()
	{
		return int.Parse(Commands.Game().m_Score.text);
	}

	public static string Prefs()
	{
		return File.ReadAllText(Path.Combine(DataPath, "PlayerPrefs.txt"));
	}

	public static bool Exists(string name)
	{
		return Engine.SceneObjects().Any(o => o.name == name);
	}

	public static string Text(string path)
	{
		return Commands.Resolve(path).GetComponent<UILabel>().text;
	}

	public static string Sprite(string path)
	{
		return Commands.Resolve(path).GetComponent<UISprite>().spriteName;
	}
}
