// Stand-in for Unity's engine (UnityEngine): Resources (host prefabs, then files under Assets/**/Resources),
// TextAsset, AssetBundle (a folder under streamingAssetsPath), PlayerPrefs (a JSON file) and Application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

public class TextAsset : Object {
	public TextAsset(string text) { this.text = text; }
	public string text { get; }
	public override string ToString() => text;
}

public static class Resources {
	static Dictionary<string, string> files;
	static string indexedPath;
	static readonly Dictionary<string, Object> loaded = new(StringComparer.OrdinalIgnoreCase);

	internal static void Clear() { files = null; loaded.Clear(); }

	/// <summary>Case-insensitive, without extension; a host prefab first, else a .json/.txt
	/// (TextAsset) or sound (AudioClip) file; missing: null.</summary>
	public static Object Load(string path) {
		var prefab = EngineHost.FindPrefab(path);
		if (prefab != null) return prefab;
		if (files == null || indexedPath != Application.dataPath) Index();
		if (loaded.TryGetValue(path, out var o)) return o;
		return files.TryGetValue(path, out var file) ? loaded[path] = LoadFile(file) : null;
	}

	static void Index() {
		indexedPath = Application.dataPath;
		files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		loaded.Clear();
		if (!Directory.Exists(indexedPath)) return;
		foreach (var dir in Directory.EnumerateDirectories(indexedPath, "*", SearchOption.AllDirectories)) {
			if (!Path.GetFileName(dir).Equals("Resources", StringComparison.OrdinalIgnoreCase)) continue;
			foreach (var f in Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories)) {
				if (f.EndsWith(".meta")) continue;
				string rel = Path.GetRelativePath(dir, f).Replace('\\', '/');
				files.TryAdd(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length), f);
			}
		}
	}

	/// <summary>A text file gives a TextAsset, a sound file an AudioClip, anything else null.</summary>
	internal static Object LoadFile(string file) {
		string name = Path.GetFileNameWithoutExtension(file);
		switch (Path.GetExtension(file).ToLowerInvariant()) {
			case ".json": case ".txt": case ".xml": case ".csv": return new TextAsset(File.ReadAllText(file)) { name = name };
			case ".wav": case ".mp3": case ".ogg": return new AudioClip { name = name };
			// Images and all other file types give null here, whereas Unity's Resources.Load also
			// returns textures, sprites and other imported assets from a Resources folder.
			default: return null;
		}
	}
}

public class AssetBundle : Object {
	string folder;
	public static AssetBundle LoadFromFile(string path) {
		// Unity's AssetBundle.LoadFromFile opens a bundle file at the path as given. Here the path
		// is joined to streamingAssetsPath, and only an existing folder yields a bundle.
		path = Path.Combine(Application.streamingAssetsPath, path);
		return Directory.Exists(path) ? new AssetBundle { folder = path, name = Path.GetFileName(path) } : null;
	}
	public Object LoadAsset(string name) {
		foreach (var f in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
			if (Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase)) {
				var o = Resources.LoadFile(f);
				if (o != null) return o;
			}
		return null;
	}
}

public static class PlayerPrefs {
	class Data {
		public Dictionary<string, int> ints { get; set; } = new();
		public Dictionary<string, string> strings { get; set; } = new();
	}
	static Data data;
	static string loadedFrom;

	static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
	static Data D {
		get {
			if (data == null || loadedFrom != File) {
				loadedFrom = File;
				data = System.IO.File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Data>(System.IO.File.ReadAllText(loadedFrom)) : new Data();
			}
			return data;
		}
	}

	public static int GetInt(string key, int defaultValue = 0) => D.ints.TryGetValue(key, out var v) ? v : defaultValue;
	public static void SetInt(string key, int value) { Remove(key); D.ints[key] = value; }
	public static string GetString(string key, string defaultValue = "") => D.strings.TryGetValue(key, out var v) ? v : defaultValue;
	public static void SetString(string key, string value) { Remove(key); D.strings[key] = value; }
	public static bool HasKey(string key) => D.ints.ContainsKey(key) || D.strings.ContainsKey(key);
	static void Remove(string key) { D.ints.Remove(key); D.strings.Remove(key); }
	/// <summary>Writes the values to the file under Application.persistentDataPath.</summary>
	public static void Save() {
		Directory.CreateDirectory(Application.persistentDataPath);
		System.IO.File.WriteAllText(File, JsonSerializer.Serialize(D));
	}
}

public static class Application {
	static string streaming;
	public static string dataPath { get; set; } = Path.Combine(Environment.CurrentDirectory, "Assets");
	public static string persistentDataPath { get; set; } =
		Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "ZombieShooter");
	public static string streamingAssetsPath { get => streaming ?? Path.Combine(dataPath, "StreamingAssets"); set => streaming = value; }
	public static int targetFrameRate { get; set; } = -1;

	/// <summary>As on a device: OnApplicationQuit goes to the scripts and PlayerPrefs are saved.</summary>
	public static void Quit() {
		foreach (var go in EngineHost.Objects) go.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
		PlayerPrefs.Save();
	}
}
}
