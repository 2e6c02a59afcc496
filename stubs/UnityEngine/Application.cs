// Stand-in for the Unity engine (not Unity's code): the application, screen, time, player
// preferences and resources, as the game's scripts call them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English, Russian }

	public static class Application
	{
		// the editor's Play mode
		public static bool isEditor
		{
			get { return true; }
		}

		// Russian when the current UI culture is Russian (LANG=ru_RU.UTF-8), else English
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}

		public static int levelCount
		{
			get { return Engine.Scenes.Count; }
		}

		// at the end of the frame
		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}

		public static void Quit()
		{
			Engine.Quit = true;
			Engine.Tell("quit");
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 480; }
		}

		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	// Ints kept in memory, written by Save to PlayerPrefs.txt in the working folder and read back at first use.
	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";
		private static Dictionary<string, int> saved;

		private static Dictionary<string, int> Saved
		{
			get
			{
				if (saved == null)
				{
					saved = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
							saved[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
				}
				return saved;
			}
		}

		public static bool HasKey(string key)
		{
			return Saved.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			Saved.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Saved[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(FileName, Saved.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Resources
	{
		private static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

		// The host's: registers an asset under a folder path.
		public static void Add(string path, Object asset)
		{
			assets.Add(new KeyValuePair<string, Object>(path, asset));
		}

		// The assets registered under that folder path, sorted by name.
		public static Object[] LoadAll(string path)
		{
			return assets.Where(pair => pair.Key == path).Select(pair => pair.Value).OrderBy(asset => asset.name, System.StringComparer.Ordinal).ToArray();
		}
	}
}
