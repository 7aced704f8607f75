// Stand-in for Unity's engine (UnityEngine): GameObject (components, activation, SendMessage, Find).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public sealed class GameObject : Object {
	internal readonly List<Component> comps = new();
	internal Transform tr;
	internal bool active = true, asset, dontDestroy;
	/// <summary>
	/// A plain field here with no range check; Unity only accepts layers 0 to 31.
	/// </summary>
	public int layer;

	public GameObject(string name) : this(name, true) { }
	internal GameObject(string name, bool register) {
		this.name = name;
		tr = new Transform { go = this };
		comps.Add(tr);
		if (register) EngineHost.Register(this);
	}

	public Transform transform => tr;
	public GameObject gameObject => this;
	public bool activeSelf => active;
	public bool activeInHierarchy => active && (tr.par == null || tr.par.go.activeInHierarchy);

	public void SetActive(bool value) {
		if (active == value) return;
		bool was = activeInHierarchy;
		active = value;
		if (was != activeInHierarchy) EngineHost.ActiveChanged(this, !was);
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type type) {
		var c = (Component)Activator.CreateInstance(type, true);
		c.go = this;
		comps.Add(c);
		if (c is MonoBehaviour mb) EngineHost.Added(mb);
		return c;
	}

	public T GetComponent<T>() {
		foreach (var c in comps) if (c is T t) return t;
		return default;
	}

	public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
	/// <summary>Calls the method on every MonoBehaviour of this (active) object, the most derived
	/// declaration, public or private, with 0 or 1 parameter.</summary>
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
		if (!activeInHierarchy) return;
		bool found = false;
		foreach (var c in comps.ToArray()) {
			if (c is not MonoBehaviour mb || mb.destroyed) continue;
			MethodInfo m = EngineHost.FindMethod(c.GetType(), methodName, value != null);
			if (m == null) continue;
			found = true;
			EngineHost.Call(mb, m, value);
		}
		if (!found && options == SendMessageOptions.RequireReceiver)
			Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
	}

	/// <summary>
	/// A name containing '/' is compared whole here; Unity reads such a name as a path down the
	/// hierarchy.
	/// </summary>
	public static GameObject Find(string name) {
		foreach (var go in EngineHost.objects) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
		return null;
	}
}
}
