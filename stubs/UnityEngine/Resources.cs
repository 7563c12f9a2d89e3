// Stands in for Unity's engine: Resources.Load from the copied src/Resources folder; art and sound come back as blank assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>The folder that Load reads: Resources beside the program.</summary>
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string name)
		{
			if (loaded.TryGetValue(name, out Object asset)) return asset;
			string dir = Path.Combine(path, Path.GetDirectoryName(name) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Array.Find(Directory.GetFiles(dir), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(name));
			if (file == null) return null;
			asset = Create(Path.GetExtension(file).TrimStart('.'), file);
			asset.name = Path.GetFileName(name);
			loaded[name] = asset;
			return asset;
		}

		// The file's extension says what it is: text, sound, a picture, or the name of the asset type.
		static Object Create(string extension, string file)
		{
			switch (extension.ToLowerInvariant()) {
				case "txt": return new TextAsset(File.ReadAllText(file));
				case "wav": case "ogg": case "mp3": return new AudioClip();
				case "png": case "jpg": return new Texture2D();
			}
			Type type = typeof(Resources).Assembly.GetType(extension) ?? typeof(Resources).Assembly.GetType("UnityEngine." + extension);
			return type != null ? (Object)Activator.CreateInstance(type) : new Object();
		}

		public static void UnloadAsset(Object asset)
		{
			if (asset == null) return;
			asset.unloaded = true;
			foreach (KeyValuePair<string, Object> e in new List<KeyValuePair<string, Object>>(loaded)) {
				if (ReferenceEquals(e.Value, asset)) loaded.Remove(e.Key);
			}
		}

		public static void UnloadUnusedAssets() { }

		internal static void Reset() { loaded.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		internal TextAsset(string text) { this.text = text; }
	}
}
