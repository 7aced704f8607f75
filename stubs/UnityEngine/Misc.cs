// Stand-in for Unity's engine (UnityEngine): Time, Random, Debug, JsonUtility (handing on to
// System.Text.Json, fields included), and the namespaces UnityEngine.UI and
// UnityEngine.SocialPlatforms, which the game imports without using anything from them.
using System;
using System.Text.Json;

namespace UnityEngine {

public static class Time {
	internal static double now;
	internal static float frameDeltaTime;
	internal static bool inFixed;
	/// <summary>Scaled seconds of this frame (the fixed step inside FixedUpdate).</summary>
	public static float deltaTime => inFixed ? fixedDeltaTime : frameDeltaTime;
	public static float unscaledDeltaTime { get; internal set; }
	public static float timeScale { get; set; } = 1f;
	public static float fixedDeltaTime { get; set; } = 0.02f;
}

public static class Random {
	static System.Random rnd = new();
	/// <summary>min included, max excluded.</summary>
	public static int Range(int min, int max) => max <= min ? min : rnd.Next(min, max);
	/// <summary>min and max both included.</summary>
	public static float Range(float min, float max) => min + (float)rnd.NextDouble() * (max - min);
}

public static class JsonUtility {
	static readonly JsonSerializerOptions options = new() { IncludeFields = true };
	public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
	public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
	public static void LogError(object message) => Console.WriteLine("Error: " + message);
}
}

namespace UnityEngine.UI { internal class Placeholder { } }
namespace UnityEngine.SocialPlatforms { internal class Placeholder { } }
