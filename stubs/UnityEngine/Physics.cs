// Stand-in for Unity's engine (UnityEngine): colliders as world-aligned boxes, trigger events each
// fixed step, Physics.Raycast, Rigidbody, Ray, RaycastHit, Collision.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class Collider : Component {
	public bool enabled = true;
	public bool isTrigger;
	internal virtual Vector3 BoxCenter => Vector3.zero;
	internal virtual Vector3 BoxSize => Vector3.one;

	/// <summary>The nearest Rigidbody on this object or above it.</summary>
	public Rigidbody attachedRigidbody {
		get {
			for (var t = transform; t != null; t = t.par) { var rb = t.go.GetComponent<Rigidbody>(); if (rb != null) return rb; }
			return null;
		}
	}

	/// <summary>
	/// The box ignores the object's rotation and stays aligned with the world axes; Unity's
	/// BoxCollider turns with its object.
	/// </summary>
	internal void Box(out Vector3 min, out Vector3 max) {
		Vector3 c = transform.TransformPoint(BoxCenter);
		Vector3 s = Vector3.Scale(BoxSize, transform.lossyScale);
		Vector3 h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2f;
		min = c - h;
		max = c + h;
	}
}

/// <summary>A box of size (world units before the object's scale) around center (local).</summary>
public class BoxCollider : Collider {
	public Vector3 center = Vector3.zero;
	public Vector3 size = Vector3.one;
	internal override Vector3 BoxCenter => center;
	internal override Vector3 BoxSize => size;
}

public class Rigidbody : Component {
	/// <summary>
	/// IsSleeping always gives false and WakeUp does nothing here; Unity's Rigidbody goes to sleep
	/// once it comes to rest.
	/// </summary>
	public bool IsSleeping() => false;
	public void WakeUp() { }
}

public class Collision { }

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit {
	public Collider collider;
}

public static class Physics {
	static readonly HashSet<(Collider, Collider)> touching = new();

	internal static void Reset() => touching.Clear();

	static List<Collider> Live() {
		var list = new List<Collider>();
		foreach (var go in EngineHost.objects.ToArray()) if (go.activeInHierarchy)
			foreach (var c in go.comps) if (c is Collider col && col.enabled) list.Add(col);
		return list;
	}

	static bool Live(Collider c) => !c.destroyed && c.enabled && c.go.activeInHierarchy;

	/// <summary>One fixed step: every overlapping pair gets OnTriggerEnter (first step) or OnTriggerStay,
	/// sent to both colliders' objects and to their Rigidbody's object when that is another one.</summary>
	internal static void Step() {
		var cs = Live();
		var boxes = new (Vector3 min, Vector3 max)[cs.Count];
		for (int i = 0; i < cs.Count; i++) cs[i].Box(out boxes[i].min, out boxes[i].max);
		var now = new List<(Collider, Collider)>();
		// Every overlapping pair gets trigger messages, even when neither collider is a trigger
		// and no Rigidbody is involved; Unity sends OnTrigger messages only when one collider is a
		// trigger and a Rigidbody is involved.
		for (int i = 0; i < cs.Count; i++)
			for (int j = i + 1; j < cs.Count; j++) {
				var (a, b) = (boxes[i], boxes[j]);
				if (a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y || a.min.z > b.max.z || b.min.z > a.max.z) continue;
				if (cs[i].go == cs[j].go) continue;
				var ra = cs[i].attachedRigidbody;
				if (ra != null && ra == cs[j].attachedRigidbody) continue;
				now.Add((cs[i], cs[j]));
			}
		// Pairs that stop touching only drop out of the set; no OnTriggerExit is sent here, unlike
		// Unity.
		var was = new HashSet<(Collider, Collider)>(touching);
		touching.Clear();
		foreach (var p in now) {
			touching.Add(p);
			string msg = was.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
			Send(p.Item1, p.Item2, msg);
			Send(p.Item2, p.Item1, msg);
		}
	}

	static void Send(Collider to, Collider other, string msg) {
		if (!Live(to) || !Live(other)) return;
		to.go.SendMessage(msg, other, SendMessageOptions.DontRequireReceiver);
		var rb = to.attachedRigidbody;
		if (rb != null && rb.go != to.go && Live(to)) rb.go.SendMessage(msg, other, SendMessageOptions.DontRequireReceiver);
	}

	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
		hitInfo = default;
		float best = float.PositiveInfinity;
		foreach (var c in Live()) {
			if ((layerMask & (1 << c.go.layer)) == 0) continue;
			c.Box(out Vector3 min, out Vector3 max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			bool miss = false;
			for (int k = 0; k < 3 && !miss; k++) {
				float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
				float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
				float lo = k == 0 ? min.x : k == 1 ? min.y : min.z, hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
				if (Math.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				miss = near > far;
			}
			// A ray starting inside a box does not hit it, as in Unity.
			if (miss || near < 0 || near > maxDistance || near >= best) continue;
			best = near;
			hitInfo = new RaycastHit { collider = c };
		}
		return hitInfo.collider != null;
	}
}
}
