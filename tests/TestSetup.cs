/*
 * Resets the engine, the plug-in statics, the data paths and the save folder so each test starts
 * from a known state. The assembly attribute turns off parallel test runs, and the engine
 * collection groups the test classes under one name. Fresh makes a new empty temp save folder,
 * deletes the previous one and calls Restart. Restart resets the engine and plug-ins, points the
 * data paths at the repository's Assets and at the save folder, and nulls the SaveLoadStateGame
 * and Prefs singleton fields so the next Instance call loads again from disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("engine")]
public class EngineCollection { }

/// <summary>Puts the engine, the saved game and the data paths back to a fresh start for each test.</summary>
public static class TestSetup
{
	public static readonly string RepoRoot = FindRoot();

	/// <summary>
	/// Walks up from the test binaries' folder, then from this source file's path supplied by
	/// CallerFilePath, and returns the first folder holding Game.slnx; if neither path leads to
	/// one, it throws.
	/// </summary>
	static string FindRoot([CallerFilePath] string source = "")
	{
		foreach (string start in new[] { AppContext.BaseDirectory, source })
			for (string dir = start; dir != null; dir = Path.GetDirectoryName(dir))
				if (File.Exists(Path.Combine(dir, "Game.slnx")))
					return dir;
		throw new DirectoryNotFoundException("run the tests inside the repository");
	}

	/// <summary>
	/// The value each static value-type or string field had when first seen; every later Restart
	/// puts that value back.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	/// <summary>The plug-ins' static state (input, store, ads, sign-in) as at the start.</summary>
	static void ResetPlugins()
	{
		// Scans every type in CFInput's assembly, skipping UnityEngine types and open generic
		// types, whose static fields cannot be read.
		foreach (Type type in typeof(CFInput).Assembly.GetTypes()) {
			if (type.Namespace == "UnityEngine" || type.ContainsGenericParameters)
				continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (field.IsLiteral)
					continue;
				object value = field.GetValue(null);
				if (field.FieldType.IsValueType || field.FieldType == typeof(string)) {
					// The first call records each value and later calls restore it; readonly
					// fields are only recorded, never written.
					if (!firstValues.ContainsKey(field))
						firstValues[field] = value;
					if (!field.IsInitOnly)
						field.SetValue(null, firstValues[field]);
				} else
					Clear(field, null, value);
			}
		}
	}

	/// <summary>
	/// Sets delegates to null and empties dictionaries and lists. Other objects from the same
	/// assembly are walked field by field with the same rules; null and objects of other assemblies
	/// are left alone.
	/// </summary>
	static void Clear(FieldInfo field, object owner, object value)
	{
		if (typeof(Delegate).IsAssignableFrom(field.FieldType)) {
			field.SetValue(owner, null);
		} else if (value is IDictionary dictionary) {
			dictionary.Clear();
		} else if (value is IList list) {
			list.Clear();
		} else if (value != null && value.GetType().Assembly == typeof(CFInput).Assembly) {
			foreach (FieldInfo inner in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				Clear(inner, value, inner.GetValue(value));
		}
	}

	static string saveFolder;

	public static void Fresh()
	{
		// The previous test's folder is deleted before a new one is made, so only one temp folder
		// exists at a time.
		if (saveFolder != null)
			Directory.Delete(saveFolder, true);
		// A fresh GUID name gives each Fresh an empty folder, so no save carries over between
		// tests.
		saveFolder = Path.Combine(Path.GetTempPath(), "zs-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(saveFolder);
		Restart();
	}

	/// <summary>A restart of the game: the saved game is read again from storage.</summary>
	public static void Restart()
	{
		EngineHost.Reset();
		ResetPlugins();
		Application.dataPath = Path.Combine(RepoRoot, "Assets");
		Application.streamingAssetsPath = Path.Combine(Application.dataPath, "StreamingAssets");
		Application.persistentDataPath = saveFolder;
		// Any static field whose type is the class itself is nulled, so the next Instance call
		// reads the save again.
		foreach (Type type in new[] { typeof(SaveLoadStateGame), typeof(Prefs) })
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (field.FieldType == type)
					field.SetValue(null, null);
	}
}
