// Stand-in for Unity's engine: PlayerPrefs (a JSON file under the data folder, kept across restarts),
// Resources (files under the game's resources folder; missing art comes back blank) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// type: i int, f float, s string
		static Dictionary<string, (char type, string value)> data = new Dictionary<string, (char, string)>();
		static bool dirty;
		static string FilePath => Path.Combine(EngineHost.DataFolder, "PlayerPrefs.json");

		internal static void Load()
		{
			data = new Dictionary<string, (char, string)>();
			dirty = false;
			if (!File.Exists(FilePath)) return;
			foreach (var e in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
				data[e.Key] = (e.Value[0], e.Value.Substring(1));
		}
		internal static void Flush()
		{
			if (!dirty) return;
			Directory.CreateDirectory(EngineHost.DataFolder);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(data.ToDictionary(e => e.Key, e => e.Value.type + e.Value.value)));
			dirty = false;
		}
		static void Set(string key, char type, string value) { data[key] = (type, value); dirty = true; }
		static bool TryGet(string key, char type, out string value)
		{
			value = null;
			if (!data.TryGetValue(key, out var e) || e.type != type) return false;
			value = e.value; return true;
		}
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString());
		public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => TryGet(key, 'i', out string v) ? int.Parse(v) : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => TryGet(key, 'f', out string v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => TryGet(key, 's', out string v) ? v : defaultValue;
		public static bool HasKey(string key) => data.ContainsKey(key);
		public static void DeleteKey(string key) { if (data.Remove(key)) dirty = true; }
		public static void DeleteAll() { data.Clear(); dirty = true; }
		public static void Save() { dirty = true; Flush(); }
	}

	public class TextAsset : Object
	{
		public TextAsset() { }
		public TextAsset(string text) { bytes = Encoding.UTF8.GetBytes(text); }
		public byte[] bytes { get; internal set; } = new byte[0];
		public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
		public override string ToString() => text;
	}

	public static class Resources
	{
		static readonly string[] textExt = { ".xml", ".txt", ".json", ".bytes", ".csv" };
		static readonly string[] imageExt = { ".png", ".jpg", ".jpeg" };

		static string FindFile(string path)
		{
			string full = Path.Combine(EngineHost.ResourcesFolder, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full));
		}
		static bool IsText(string file) => textExt.Contains(Path.GetExtension(file).ToLowerInvariant());
		static bool IsImage(string file) => imageExt.Contains(Path.GetExtension(file).ToLowerInvariant());

		public static Object Load(string path) => Load(path, null);
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		// Assets the host or a test supplies, as the build would hold them (a prefab with its components).
		internal static readonly Dictionary<string, Object> supplied = new Dictionary<string, Object>();

		public static Object Load(string path, Type type)
		{
			if (supplied.TryGetValue(path, out Object given) && (type == null || type.IsInstanceOfType(given))) return given;
			string file = FindFile(path);
			string name = Path.GetFileName(path);
			if (file != null)
			{
				// A text file asked for as another type gives a blank placeholder here, where
				// Unity gives null.
				if (IsText(file)) return type == null || type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset { name = name, bytes = File.ReadAllBytes(file) } : Placeholder(type, name);
				if (IsImage(file))
				{
					var tex = new Texture2D(2, 2) { name = name };
					tex.LoadImage(File.ReadAllBytes(file));
					return type == typeof(Sprite) ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
				}
				return Placeholder(type ?? typeof(GameObject), name);
			}
			if (type == null)
			{
				// Nothing shipped: the folder tells the kind. A folder of text assets answers null, as Unity does for a
				// missing file; a folder of prefabs an empty GameObject; other missing art is a blank texture.
				string dir = Path.GetDirectoryName(Path.Combine(EngineHost.ResourcesFolder, path));
				string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
				if (files.Any(IsText)) return null;
				type = files.Any(f => f.EndsWith(".prefab")) ? typeof(GameObject) : typeof(Texture2D);
			}
			return type == typeof(TextAsset) ? null : Placeholder(type, name);
		}

		// A blank stand-in for art that is not shipped.
		static Object Placeholder(Type type, string name)
		{
			Object o;
			if (type == typeof(GameObject))
			{
				EngineHost.creatingAsset = true;
				try { o = new GameObject(name); } finally { EngineHost.creatingAsset = false; }
			}
			else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
			else if (type == typeof(Object) || type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(4, 4);
			else
			{
				try { o = (Object)Activator.CreateInstance(type, true); }
				catch (MissingMethodException) { return null; }
			}
			o.name = name;
			return o;
		}

		/// <summary>
		/// An empty body; Unity's call unloads unreferenced assets and returns an operation to
		/// await.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
