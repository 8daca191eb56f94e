// The host's commands: the input a player gives (taps, drags, button clicks) and what the screen shows, as
// text. The console and the tests both go through these methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace GameHost
{
	public static class Commands
	{
		// Runs one command line and returns what it prints; null for quit.
		public static string Execute(string line)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
			{
				return "";
			}
			try
			{
				switch (w[0])
				{
				case "scene":
					Scenes.Load(w[1]);
					return "scene " + w[1];
				case "wait":
					Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
					return "time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture);
				case "tap":
					return Tap(int.Parse(w[1]), int.Parse(w[2])) ? "tapped " + w[1] + " " + w[2] : "tile " + w[1] + " " + w[2] + " takes no input now";
				case "drag":
					return Drag(int.Parse(w[1]), int.Parse(w[2]), w[3]) ? "dragged " + w[1] + " " + w[2] + " " + w[3] : "tile " + w[1] + " " + w[2] + " takes no input now";
				case "click":
					Send(w[1], "OnClick");
					return "clicked " + w[1];
				case "send":
					Send(w[1], w[2]);
					return "sent " + w[2] + " to " + w[1];
				case "set":
					return Set(w[1], string.Join(" ", w.Skip(2)));
				case "seed":
					UnityEngine.Random.seed = int.Parse(w[1]);
					return "seed " + w[1];
				case "board":
					return Board();
				case "show":
					return Show(w[1]);
				case "quit":
					return null;
				default:
					return "error: unknown command " + w[0];
				}
			}
			catch (Exception e)
			{
				return "error: " + e.Message;
			}
		}

		public static GameMain Game()
		{
			GameObject go = GameObject.Find("GameMain");
			if (go == null)
			{
				throw new InvalidOperationException("no game is running (scene 001)");
			}
			return go.GetComponent<GameMain>();
		}

		// The first scene object of that name, inactive ones included, then the rest of the path below it.
		public static GameObject Resolve(string path)
		{
			string[] parts = path.Split('/');
			Transform hit = Engine.SceneObjects().Select(o => o.transform).FirstOrDefault(t => t.gameObject.name == parts[0]);
			if (hit != null && parts.Length > 1)
			{
				hit = hit.Find(string.Join("/", parts.Skip(1)));
			}
			if (hit == null)
			{
				throw new ArgumentException("no object " + path);
			}
			return hit.gameObject;
		}

		static GameObject Tile(int row, int col)
		{
			GameObject tile = Game().MyAnimal[row, col].gameObject;
			return tile.activeInHierarchy && tile.GetComponent<Collider>().enabled ? tile : null;
		}

		// Press and release with a click, as NGUI sends them to a tile whose collider is on.
		public static bool Tap(int row, int col)
		{
			GameObject tile = Tile(row, col);
			if (tile == null)
			{
				return false;
			}
			tile.SendMessage("OnPress", true);
			tile.SendMessage("OnPress", false);
			tile.SendMessage("OnClick");
			return true;
		}

		// Press, two drag steps while the pointer moves 40 px that way (screen y up), release.
		public static bool Drag(int row, int col, string direction)
		{
			Vector3 step;
			switch (direction)
			{
			case "up": step = new Vector3(0f, 20f, 0f); break;
			case "down": step = new Vector3(0f, -20f, 0f); break;
			case "left": step = new Vector3(-20f, 0f, 0f); break;
			case "right": step = new Vector3(20f, 0f, 0f); break;
			default: throw new ArgumentException("direction is up, down, left or right");
			}
			GameObject tile = Tile(row, col);
			if (tile == null)
			{
				return false;
			}
			Vector3 at = new Vector3(col * 90f + 45f, 700f - row * 90f, 0f);
			Input.mousePosition = at;
			tile.SendMessage("OnPress", true);
			for (int i = 1; i <= 2; i++)
			{
				Input.mousePosition = at + step * i;
				tile.SendMessage("OnDrag", new Vector2(step.x, step.y));
			}
			tile.SendMessage("OnPress", false);
			return true;
		}

		public static void Send(string path, string method)
		{
			Resolve(path).SendMessage(method);
		}

		// A GlobalVariable field, standing for what the login and menu scenes set.
		public static string Set(string field, string value)
		{
			FieldInfo f = typeof(GlobalVariable).GetField(field, BindingFlags.Public | BindingFlags.Static);
			if (f == null)
			{
				throw new ArgumentException("no GlobalVariable." + field);
			}
			f.SetValue(null, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
			return field + " = " + f.GetValue(null);
		}

		public static string Board()
		{
			GameMain gm = Game();
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < 7; i++)
			{
				text.AppendLine(string.Join(" ", Enumerable.Range(0, 7).Select(j => gm.MyMapData[i, j])));
			}
			text.AppendLine("score: " + gm.m_Score.text);
			text.AppendLine("time: " + gm.transform.Find("Game/NumberImage").GetComponent<ShowTime>().m_GameTime.text);
			text.Append("locks: " + gm.m_LockList.Count);
			return text.ToString();
		}

		// The subtree: names, inactive ones marked, label texts, sprite names and slider values.
		public static string Show(string path)
		{
			StringBuilder text = new StringBuilder();
			ShowTree(Resolve(path), 0, text);
			return text.ToString().TrimEnd();
		}

		static void ShowTree(GameObject go, int depth, StringBuilder text)
		{
			text.Append(new string(' ', depth * 2)).Append(go.name);
			if (!go.activeSelf)
			{
				text.Append(" (off)");
			}
			UILabel label = go.GetComponent<UILabel>();
			if (label != null)
			{
				text.Append(" text=\"").Append(label.text).Append('"');
			}
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null)
			{
				text.Append(" sprite=").Append(sprite.spriteName);
			}
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null)
			{
				text.Append(" value=").Append(slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture));
			}
			Vector3 p = go.transform.localPosition;
			if (p.x != 0f || p.y != 0f)
			{
				text.Append(" at=").Append(p.x.ToString("0", CultureInfo.InvariantCulture)).Append(',').Append(p.y.ToString("0", CultureInfo.InvariantCulture));
			}
			text.AppendLine();
			for (int i = 0; i < go.transform.childCount; i++)
			{
				ShowTree(go.transform.GetChild(i).gameObject, depth + 1, text);
			}
		}
	}
}
