// Stands in for Unity's engine: PlayerPrefs with Unity's typed rules, kept in a file between runs of the host.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> store = new SortedDictionary<string, object>();
		static string file;

		public static bool HasKey(string key) { return store.ContainsKey(key); }

		public static int GetInt(string key) { return store.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return store.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return store.TryGetValue(key, out object v) && v is string s ? s : ""; }

		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetFloat(string key, float value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }

		/// <summary>Every saved key and value, for the host's listing.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return store; } }

		internal static void Reset()
		{
			store.Clear();
			file = null;
		}

		/// <summary>Keeps the store in a file: reads what is there now, and Save writes it back.</summary>
		public static void Open(string path)
		{
			file = path;
			store.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				string[] part = line.Split('\t');
				if (part.Length < 3) continue;
				string value = part[2].Replace("\\n", "\n").Replace("\\t", "\t");
				if (part[0] == "i") store[part[1]] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (part[0] == "f") store[part[1]] = float.Parse(value, CultureInfo.InvariantCulture);
				else store[part[1]] = value;
			}
		}

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> e in store) {
				string kind = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string value = string.Format(CultureInfo.InvariantCulture, "{0}", e.Value).Replace("\t", "\\t").Replace("\n", "\\n");
				lines.Add(kind + "\t" + e.Key + "\t" + value);
			}
			File.WriteAllLines(file, lines);
		}
	}
}
