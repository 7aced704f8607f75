// Stand-in for Unity's engine (UnityEngine): Vector2, Vector3, Quaternion, Color, Rect, Mathf.
// Built on System.Numerics where it does the work.
using System;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine {

public struct Vector3 : IEquatable<Vector3> {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	internal NV N => new NV(x, y, z);
	internal static Vector3 From(NV v) => new Vector3(v.X, v.Y, v.Z);

	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);

	public float magnitude => N.Length();
	public Vector3 normalized => magnitude > 1e-5f ? From(NV.Normalize(N)) : zero;
	public static float Distance(Vector3 a, Vector3 b) => NV.Distance(a.N, b.N);
	public static float Dot(Vector3 a, Vector3 b) => NV.Dot(a.N, b.N);
	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	/// <summary>
	/// No == operator is defined here, so only this exact comparison exists; Unity's Vector3 ==
	/// treats vectors closer than about 1e-5 as equal.
	/// </summary>
	public bool Equals(Vector3 o) => x == o.x && y == o.y && z == o.z;
	public override bool Equals(object o) => o is Vector3 v && Equals(v);
	public override int GetHashCode() => HashCode.Combine(x, y, z);
	public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Vector2 : IEquatable<Vector2> {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	public bool Equals(Vector2 o) => x == o.x && y == o.y;
	public override bool Equals(object o) => o is Vector2 v && Equals(v);
	public override int GetHashCode() => HashCode.Combine(x, y);
	public override string ToString() => $"({x:F1}, {y:F1})";
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	internal NQ N => new NQ(x, y, z, w);
	static Quaternion From(NQ q) => new Quaternion(q.X, q.Y, q.Z, q.W);
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	/// <summary>Degrees; applied z, then x, then y, as Unity does.</summary>
	public static Quaternion Euler(float x, float y, float z) =>
		From(NQ.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion Inverse(Quaternion q) => From(NQ.Inverse(q.N));
	public static Quaternion operator *(Quaternion a, Quaternion b) => From(NQ.Concatenate(b.N, a.N));
	public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(System.Numerics.Vector3.Transform(v.N, q.N));
	public override string ToString() => $"({x:F3}, {y:F3}, {z:F3}, {w:F3})";
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1);
	public static Color gray => new Color(0.5f, 0.5f, 0.5f);
	public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
}

public static class Mathf {
	public const float PI = MathF.PI;
	public const float Deg2Rad = MathF.PI / 180f;
	public static float Abs(float f) => Math.Abs(f);
	public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	public static float Min(float a, float b) => Math.Min(a, b);
	public static int Min(int a, int b) => Math.Min(a, b);
	public static int Max(int a, int b) => Math.Max(a, b);
	public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	public static float Repeat(float t, float length) => Clamp(t - MathF.Floor(t / length) * length, 0f, length);
}
}
