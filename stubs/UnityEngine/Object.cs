// Stand-in for Unity's engine (UnityEngine): Object, Component, Behaviour and MonoBehaviour
// (messages, Invoke, coroutines). The frame loop behind them is in Host.cs.
using System;
using System.Collections;

namespace UnityEngine {

public class Object {
	string objName;
	internal bool destroyed;
	public virtual string name { get => objName; set => objName = value; }

	static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
	public static implicit operator bool(Object o) => !IsNull(o);
	public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override bool Equals(object o) => ReferenceEquals(this, o);
	public override int GetHashCode() => base.GetHashCode();
	public override string ToString() => name + " (" + GetType().Name + ")";

	public static Object Instantiate(Object original) => EngineHost.Clone(original, null, default);
	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)EngineHost.Clone(original, position, rotation);
	public static void Destroy(Object obj, float t = 0f) => EngineHost.QueueDestroy(obj, t);
	public static void DontDestroyOnLoad(Object target) {
		GameObject go = target as GameObject ?? (target as Component)?.gameObject;
		// The flag only spares root objects in LoadScene, so a flagged child still goes with its
		// parent; Unity also acts only on root objects and logs a warning when given a child.
		if (go != null) go.dontDestroy = true;
	}
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class Component : Object {
	internal GameObject go;
	public GameObject gameObject => go;
	public Transform transform => go.transform;
	public override string name { get => go.name; set => go.name = value; }
	public T GetComponent<T>() => go.GetComponent<T>();
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(methodName, value, options);
}

public class Behaviour : Component {
	bool isEnabled = true;
	public bool enabled {
		get => isEnabled;
		set { if (isEnabled != value) { isEnabled = value; EngineHost.EnabledChanged(this); } }
	}
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started, onEnabled;

	public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1f);
	/// <summary>
	/// A repeat rate of 0 or less runs just once here; Unity throws an exception for a rate that
	/// small.
	/// </summary>
	public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.AddInvoke(this, methodName, time, repeatRate);
	public void CancelInvoke() => EngineHost.CancelInvoke(this, null);
	public void CancelInvoke(string methodName) => EngineHost.CancelInvoke(this, methodName);
	public bool IsInvoking(string methodName) => EngineHost.IsInvoking(this, methodName);

	public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine, null);
	public Coroutine StartCoroutine(string methodName, object value = null) {
		var m = EngineHost.FindMethod(GetType(), methodName, value != null);
		if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
		var args = m.GetParameters().Length == 0 ? null : new[] { value };
		return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
	}
	public void StopCoroutine(string methodName) => EngineHost.StopCoroutines(this, c => c.methodName == methodName);
}

/// <summary>A running coroutine: a stack of enumerators and what it waits for.</summary>
public sealed class Coroutine {
	internal MonoBehaviour owner;
	internal string methodName;
	internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new();
	internal double resumeAt;
	internal bool waitFixed, done;
	internal Coroutine waitFor;
	internal int lastFrame;
}

public class YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
public sealed class WaitForFixedUpdate : YieldInstruction { }
}
