using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("engine")]
public class EngineCollection { }

/// <summary>Puts the engine, the saved game and the data paths back to a fresh start for each test.</summary>
public static class TestSetup
{
	public static readonly string RepoRoot = FindRoot();

	static string FindRoot()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.slnx")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}

	public static void Fresh()
	{
		EngineHost.Reset();
		Application.dataPath = Path.Combine(RepoRoot, "Assets");
		Application.streamingAssetsPath = Path.Combine(Application.dataPath, "StreamingAssets");
		string save = Path.Combine(Path.GetTempPath(), "zs-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(save);
		Application.persistentDataPath = save;
		foreach (Type type in new[] { typeof(SaveLoadStateGame), typeof(Prefs) })
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (field.FieldType == type)
					field.SetValue(null, null);
	}

	/// <summary>A restart of the game: the saved game is read again from storage.</summary>
	public static void Restart()
	{
		string save = Application.persistentDataPath;
		EngineHost.Reset();
		Application.dataPath = Path.Combine(RepoRoot, "Assets");
		Application.persistentDataPath = save;
		foreach (Type type in new[] { typeof(SaveLoadStateGame), typeof(Prefs) })
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (field.FieldType == type)
					field.SetValue(null, null);
	}
}
