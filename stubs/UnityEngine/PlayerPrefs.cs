// Stand-in for the Unity engine: saved settings, in memory and, when the host names one, in a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		// Not Unity API: the host names the file that keeps the prefs between runs.
		public static void Open(string path)
		{
			file = path;
			values = file != null && File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			if(file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
