// Stand-in for Unity's engine (UnityEngine): the scene and frame loop (EngineHost), life-cycle calls,
// Invoke, coroutines, Instantiate's deep copy and end-of-frame destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

/// <summary>What the example and the tests drive the engine with.</summary>
public static class EngineHost {
	internal static readonly List<GameObject> objects = new();
	static readonly Dictionary<string, GameObject> prefabs = new(StringComparer.OrdinalIgnoreCase);
	static readonly List<(MonoBehaviour mb, string name, double at, float repeat)> invokes = new();
	static readonly List<Coroutine> coroutines = new();
	static readonly List<(Object obj, double at)> destroyQueue = new();
	static List<Action> nextFrame = new();
	static bool building;
	static double fixedAcc;
	internal static int frame;

	public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToArray();

	/// <summary>Destroys the scene (except DontDestroyOnLoad objects), runs build with Awake/OnEnable
	/// deferred, then wakes every active object in creation order.</summary>
	public static void LoadScene(Action build) {
		foreach (var go in objects.ToArray()) if (go.tr.par == null && !go.dontDestroy) DestroyNow(go);
		building = true;
		try { build(); } finally { building = false; }
		foreach (var go in objects.ToArray())
			if (!go.destroyed && go.activeInHierarchy)
				foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb) Activate(mb);
	}

	/// <summary>An asset object for Resources.Load(resourcePath): never in the scene, no life cycle.</summary>
	public static GameObject Prefab(string resourcePath, string name) {
		var go = new GameObject(name, false) { asset = true };
		prefabs[resourcePath] = go;
		return go;
	}
	internal static GameObject FindPrefab(string path) => prefabs.TryGetValue(path, out var go) ? go : null;

	public static void NextFrame(Action action) => nextFrame.Add(action);

	public static void Run(float seconds) {
		for (int i = (int)Math.Round(seconds * 60f); i > 0; i--) Step(1f / 60f);
	}

	/// <summary>One frame: NextFrame actions, Start of new components, fixed steps with triggers,
	/// Update, invokes, coroutines, LateUpdate, destruction.</summary>
	public static void Step(float dt) {
		frame++;
		Time.unscaledDeltaTime = dt;
		// Unity clamps a frame's deltaTime to Time.maximumDeltaTime, a third of a second by
		// default; here the whole dt goes into the frame time and into the fixed-step loop below,
		// so one long Step runs every fixed step it covers.
		Time.frameDeltaTime = dt * Time.timeScale;
		Time.now += Time.frameDeltaTime;
		var actions = nextFrame;
		nextFrame = new List<Action>();
		foreach (var a in actions) Guard(a);
		foreach (var mb in Behaviours(false)) if (mb.awoken && !mb.started && !mb.destroyed && mb.enabled && mb.go.activeInHierarchy) {
			mb.started = true;
			CallLife(mb, "Start");
		}
		fixedAcc += Time.frameDeltaTime;
		while (fixedAcc >= Time.fixedDeltaTime - 1e-6) {
			fixedAcc -= Time.fixedDeltaTime;
			Time.inFixed = true;
			Each("FixedUpdate");
			Physics.Step();
			Time.inFixed = false;
			foreach (var co in coroutines.ToArray()) if (co.waitFixed && !co.done) { co.waitFixed = false; Advance(co); }
		}
		Each("Update");
		RunInvokes();
		foreach (var co in coroutines.ToArray())
			if (!co.done && co.lastFrame < frame && !co.waitFixed && Time.now >= co.resumeAt && (co.waitFor == null || co.waitFor.done)) Advance(co);
		coroutines.RemoveAll(c => c.done);
		Each("LateUpdate");
		foreach (var d in destroyQueue.ToArray()) if (d.at <= Time.now) {
			destroyQueue.Remove(d);
			if (d.obj is GameObject g) DestroyNow(g); else if (d.obj is Component c) DestroyComponent(c);
		}
	}

	/// <summary>Back to a fresh start: no objects, prefabs, invokes, coroutines; time 0, timeScale 1.</summary>
	public static void Reset() {
		foreach (var go in objects) { go.destroyed = true; foreach (var c in go.comps) c.destroyed = true; }
		objects.Clear(); prefabs.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); nextFrame.Clear();
		Physics.Reset();
		Resources.Clear();
		building = false; fixedAcc = 0; frame = 0;
		Time.now = 0; Time.timeScale = 1f; Time.frameDeltaTime = Time.unscaledDeltaTime = 0f; Time.fixedDeltaTime = 0.02f;
	}

	// ---- objects and life cycle ----

	internal static void Register(GameObject go) => objects.Add(go);

	internal static void MakeAsset(GameObject go) {
		go.asset = true;
		objects.Remove(go);
		foreach (var k in go.tr.kids) MakeAsset(k.go);
	}

	internal static void Added(MonoBehaviour mb) {
		if (!mb.go.asset && !building && mb.go.activeInHierarchy) Activate(mb);
	}

	static void Activate(MonoBehaviour mb) {
		if (!mb.awoken) { mb.awoken = true; CallLife(mb, "Awake"); }
		if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.go.activeInHierarchy) { mb.onEnabled = true; CallLife(mb, "OnEnable"); }
	}

	static void Deactivate(MonoBehaviour mb) {
		StopCoroutines(mb, c => true);
		if (mb.onEnabled) { mb.onEnabled = false; CallLife(mb, "OnDisable"); }
	}

	/// <summary>The object's activeInHierarchy changed: wake or put to sleep its active subtree.</summary>
	internal static void ActiveChanged(GameObject go, bool nowActive) {
		if (go.asset || go.destroyed || (nowActive && building)) return;
		foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb) { if (nowActive) Activate(mb); else Deactivate(mb); }
		foreach (var k in go.tr.kids.ToArray()) if (k.go.active) ActiveChanged(k.go, nowActive);
	}

	internal static void EnabledChanged(Behaviour b) {
		if (b is not MonoBehaviour mb || !mb.awoken || mb.go.asset || !mb.go.activeInHierarchy) return;
		if (mb.enabled) Activate(mb); else if (mb.onEnabled) { mb.onEnabled = false; CallLife(mb, "OnDisable"); }
	}

	static List<MonoBehaviour> Behaviours(bool live) {
		var list = new List<MonoBehaviour>();
		foreach (var go in objects.ToArray()) if (go.activeInHierarchy)
			foreach (var c in go.comps) if (c is MonoBehaviour mb && (!live || mb.started && mb.enabled)) list.Add(mb);
		return list;
	}

	static void Each(string callback) {
		foreach (var mb in Behaviours(true))
			if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy) CallLife(mb, callback);
	}

	// ---- destruction ----

	internal static void QueueDestroy(Object obj, float delay) {
		if (!ReferenceEquals(obj, null)) destroyQueue.Add((obj, Time.now + delay));
	}

	static void DestroyNow(GameObject go) {
		if (go.destroyed) return;
		foreach (var k in go.tr.kids.ToArray()) DestroyNow(k.go);
		foreach (var c in go.comps.ToArray()) DestroyComponent(c);
		go.destroyed = true;
		go.tr.par?.kids.Remove(go.tr);
		objects.Remove(go);
	}

	static void DestroyComponent(Component c) {
		if (c.destroyed) return;
		if (c is MonoBehaviour mb) {
			Deactivate(mb);
			invokes.RemoveAll(i => i.mb == mb);
			if (mb.awoken) CallLife(mb, "OnDestroy");
		}
		c.destroyed = true;
		if (c is not Transform) c.go.comps.Remove(c);
	}

	// ---- reflection calls ----

	static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new();

	/// <summary>The most derived declaration of name with 0 or 1 parameter (1 preferred when withArg).</summary>
	internal static MethodInfo FindMethod(Type type, string name, bool withArg) {
		if (methods.TryGetValue((type, name, withArg), out var found)) return found;
		for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType) {
			var ms = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
			found = ms.Find(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? ms.FirstOrDefault();
		}
		return methods[(type, name, withArg)] = found;
	}

	static void CallLife(MonoBehaviour mb, string name, object arg = null) {
		var m = FindMethod(mb.GetType(), name, arg != null);
		if (m != null && Call(mb, m, arg) is IEnumerator routine) StartCoroutine(mb, routine, null);
	}

	/// <summary>Calls a script method; an exception is logged, as Unity does, and does not go further.</summary>
	internal static object Call(MonoBehaviour mb, MethodInfo m, object arg) {
		var ps = m.GetParameters();
		object[] args = ps.Length == 0 ? null
			: new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
		try { return m.Invoke(mb, args); }
		catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		catch (ArgumentException e) { Debug.LogError("Failed to call " + m.Name + " of " + mb.GetType().Name + ": " + e.Message); return null; }
	}

	static void Guard(Action a) {
		try { a(); } catch (Exception e) { LogException(e); }
	}

	static void LogException(Exception e) {
		string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
		Debug.LogError(e.GetType().Name + ": " + e.Message + "\n  " + where);
	}

	// ---- Invoke ----

	internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat) =>
		invokes.Add((mb, name, Time.now + time, repeat));

	internal static void CancelInvoke(MonoBehaviour mb, string name) =>
		invokes.RemoveAll(i => i.mb == mb && (name == null || i.name == name));

	internal static bool IsInvoking(MonoBehaviour mb, string name) => invokes.Exists(i => i.mb == mb && i.name == name);

	static void RunInvokes() {
		foreach (var inv in invokes.OrderBy(i => i.at).ToArray()) {
			if (inv.at > Time.now || !invokes.Contains(inv)) continue;
			if (inv.mb.destroyed) { invokes.Remove(inv); continue; }
			if (!inv.mb.go.activeInHierarchy) continue;
			int at = invokes.IndexOf(inv);
			if (inv.repeat > 0) invokes[at] = (inv.mb, inv.name, inv.at + inv.repeat, inv.repeat);
			else invokes.RemoveAt(at);
			var m = FindMethod(inv.mb.GetType(), inv.name, false);
			if (m == null) Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.name + " couldn't be called.");
			else Call(inv.mb, m, null);
		}
	}

	// ---- coroutines ----

	internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name) {
		var co = new Coroutine { owner = mb, methodName = name };
		co.stack.Push(routine);
		if (!mb.go.activeInHierarchy) {
			Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
			co.done = true;
			return co;
		}
		coroutines.Add(co);
		Advance(co);
		return co;
	}

	internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which) {
		foreach (var co in coroutines) if (co.owner == mb && which(co)) co.done = true;
	}

	/// <summary>Runs the coroutine to its next yield and notes what it waits for.</summary>
	static void Advance(Coroutine co) {
		co.lastFrame = frame;
		co.waitFor = null;
		co.resumeAt = 0;
		while (!co.done) {
			var e = co.stack.Peek();
			bool more;
			try { more = e.MoveNext(); } catch (Exception ex) { LogException(ex); co.done = true; return; }
			if (co.done) return;
			if (!more) {
				co.stack.Pop();
				if (co.stack.Count == 0) co.done = true;
				continue;
			}
			switch (e.Current) {
				case IEnumerator nested: co.stack.Push(nested); continue;
				case WaitForSeconds w: co.resumeAt = Time.now + w.seconds; return;
				case WaitForFixedUpdate: co.waitFixed = true; return;
				case Coroutine other: co.waitFor = other; return;
				default: return;
			}
		}
	}

	// ---- Instantiate ----

	/// <summary>Deep copy of the object's hierarchy; fields pointing inside it are pointed at the copies.</summary>
	internal static Object Clone(Object original, Vector3? position, Quaternion rotation) {
		GameObject src = original as GameObject ?? ((Component)original).gameObject;
		var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
		var copies = new List<GameObject>();
		GameObject root = CopyTree(src, map, copies);
		root.name = src.name + "(Clone)";
		root.tr.lp = src.tr.position;
		root.tr.lr = src.tr.rotation;
		root.tr.ls = src.tr.lossyScale;
		if (position.HasValue) { root.tr.lp = position.Value; root.tr.lr = rotation; }
		foreach (var pair in map) if (pair.Value is Component c && c is not Transform) CopyFields((Component)pair.Key, c, map);
		objects.AddRange(copies);
		if (!building && root.active)
			foreach (var go in copies) if (go.activeInHierarchy) foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb) Activate(mb);
		return map[original];
	}

	static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> copies) {
		var go = new GameObject(src.name, false) { active = src.active, layer = src.layer };
		map[src] = go;
		map[src.tr] = go.tr;
		copies.Add(go);
		go.tr.lp = src.tr.lp; go.tr.lr = src.tr.lr; go.tr.ls = src.tr.ls;
		foreach (var c in src.comps) if (c is not Transform) {
			var copy = (Component)Activator.CreateInstance(c.GetType(), true);
			copy.go = go;
			go.comps.Add(copy);
			map[c] = copy;
		}
		foreach (var k in src.tr.kids) {
			var child = CopyTree(k.go, map, copies);
			child.tr.par = go.tr;
			go.tr.kids.Add(child.tr);
		}
		return go;
	}

	static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();
	static readonly object Keep = new();

	static FieldInfo[] Fields(Type type) {
		if (fieldCache.TryGetValue(type, out var fs)) return fs;
		var list = new List<FieldInfo>();
		for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			list.AddRange(t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
		return fieldCache[type] = list.ToArray();
	}

	/// <summary>Copies the fields as Unity's serialization would: values copied, lists, arrays and
	/// [Serializable] objects copied deeply, object references re-pointed into the copy; events and
	/// other plain objects are not copied (the fresh instance keeps its own, e.g. a lazily made state).</summary>
	static void CopyFields(object from, object to, Dictionary<Object, Object> map) {
		if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
		// Every instance field is copied here, including private ones without [SerializeField],
		// ones marked [NonSerialized] and auto-property backing fields; Unity's Instantiate
		// carries over only serialized fields and leaves the rest at the values the clone's own
		// initializers give.
		foreach (var f in Fields(from.GetType())) {
			object v = CopyValue(f.GetValue(from), map);
			if (v != Keep) f.SetValue(to, v);
		}
	}

	static object CopyValue(object v, Dictionary<Object, Object> map) {
		switch (v) {
			// A null field stays null here; when Unity copies a null field of a [Serializable]
			// class, the clone gets a new instance instead.
			case null: return null;
			case Object o: return map.TryGetValue(o, out var m) ? m : o;
			case string: return v;
			case Delegate: return Keep;
			case Array a when a.Rank == 1:
				var arr = (Array)a.Clone();
				for (int i = 0; i < arr.Length; i++) arr.SetValue(Element(a.GetValue(i), map), i);
				return arr;
			// An array of two or more dimensions is cloned shallowly here; Unity does not
			// serialize such arrays, so its clone keeps the value its own initializer gives.
			case Array a: return a.Clone();
		}
		Type t = v.GetType();
		if (t.IsValueType) return v;
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
			var list = (IList)Activator.CreateInstance(t);
			foreach (var e in (IList)v) list.Add(Element(e, map));
			return list;
		}
		if (t.IsDefined(typeof(SerializableAttribute), false) && !t.FullName.StartsWith("System.")) {
			var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, copy, map);
			return copy;
		}
		return Keep;
	}

	static object Element(object e, Dictionary<Object, Object> map) {
		object v = CopyValue(e, map);
		return v == Keep ? e : v;
	}
}
}
