// Stand-in for Unity's Application, Resources, PlayerPrefs and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		// The environment variable GAME_DATA, when set, puts the saved data in a folder of its own.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "match3");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// Builds the scene of that name at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// A registered GameObject becomes an asset: outside the scene, never awoken, found only by Load.
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go)
			{
				go.isAsset = true;
			}
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			return assets.TryGetValue(path, out Object asset) ? asset : null;
		}

		internal static void Clear() { assets.Clear(); }
	}

	// Kept in memory; Save writes "key=value" lines to PlayerPrefs.txt in the persistent data folder.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				string file = FilePath;
				if (values == null || loadedFrom != file)
				{
					values = new Dictionary<string, string>();
					loadedFrom = file;
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							int eq = line.IndexOf('=');
							if (eq > 0)
							{
								values[line.Substring(0, eq)] = line.Substring(eq + 1);
							}
						}
					}
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	// A real HTTP GET of its url.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;

		public WWW(string url)
		{
			request = client.GetStringAsync(url);
		}

		public bool isDone { get { return request.IsCompleted; } }

		public string error
		{
			get { return request.IsFaulted ? request.Exception.GetBaseException().Message : request.IsCanceled ? "cancelled" : null; }
		}

		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
	}
}
