// Stand-in for the Unity engine's player services (Unity is not here): the clock, resources read
// from PNG files, PlayerPrefs kept in a text file, and the device's URL, level and movie calls,
// which only write a line saying what was asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 1 / 30f; } }
		public static int frameCount { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>The PNG at Resources/path.png beside the program, as a texture named by the path.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if(!File.Exists(file))
			{
				return null;
			}
			byte[] header = new byte[24];
			using(FileStream s = File.OpenRead(file))
			{
				s.ReadExactly(header);
			}
			return new Texture2D(BigEndian(header, 16), BigEndian(header, 20)) { name = path };
		}

		private static int BigEndian(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}

	/// <summary>Kept as key=value lines in PlayerPrefs.txt in the working directory.</summary>
	public static class PlayerPrefs
	{
		private const string FILE = "PlayerPrefs.txt";
		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> Prefs
		{
			get
			{
				if(prefs == null)
				{
					prefs = File.Exists(FILE) ? File.ReadAllLines(FILE).Where(l => l.Contains('='))
						.ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Prefs.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return Prefs.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Prefs.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(FILE, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}

		/// <summary>Scenes are not written: it only reports the level asked for.</summary>
		public static void LoadLevelAsync(string levelName)
		{
			Console.WriteLine("Application.LoadLevelAsync " + levelName);
		}
	}

	public enum FullScreenMovieControlMode
	{
		Full,
		Minimal,
		CancelOnInput,
		Hidden
	}

	public enum FullScreenMovieScalingMode
	{
		None,
		AspectFit,
		AspectFill,
		Fill
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Console.WriteLine("Handheld.PlayFullScreenMovie " + path);
		}
	}
}
