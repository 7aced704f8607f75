// Stand-in for Unity's engine (UnityEngine): Transform, a hierarchy of local position/rotation/scale.
// World = parent's matrix x local TRS (System.Numerics, row vectors: scale, rotate, translate).
using System.Collections.Generic;
using NM = System.Numerics.Matrix4x4;

namespace UnityEngine {

public class Transform : Component {
	internal Vector3 lp;
	internal Quaternion lr = Quaternion.identity;
	internal Vector3 ls = Vector3.one;
	internal Transform par;
	internal readonly List<Transform> kids = new();

	internal NM World {
		get {
			NM m = NM.CreateScale(ls.N) * NM.CreateFromQuaternion(lr.N) * NM.CreateTranslation(lp.N);
			return par == null ? m : m * par.World;
		}
	}

	public Vector3 localPosition { get => lp; set => lp = value; }
	public Vector3 localScale { get => ls; set => ls = value; }
	public Vector3 position {
		get => Vector3.From(World.Translation);
		set => lp = par == null ? value : par.InverseTransformPoint(value);
	}
	public Quaternion rotation {
		get => par == null ? lr : par.rotation * lr;
		set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value;
	}
	public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);
	public Vector3 right => rotation * Vector3.right;
	public Vector3 up => rotation * Vector3.up;
	public Vector3 forward => rotation * Vector3.forward;

	public Vector3 TransformPoint(Vector3 p) => Vector3.From(System.Numerics.Vector3.Transform(p.N, World));
	public Vector3 InverseTransformPoint(Vector3 p) {
		NM.Invert(World, out NM inv);
		return Vector3.From(System.Numerics.Vector3.Transform(p.N, inv));
	}

	/// <summary>Moves along the object's own rotated axes (scale does not apply).</summary>
	public void Translate(Vector3 translation) => position += rotation * translation;
	public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	public void Rotate(Vector3 eulerAngles) => lr = lr * Quaternion.Euler(eulerAngles);

	public Transform parent { get => par; set => SetParent(value, true); }
	public void SetParent(Transform p, bool worldPositionStays = true) {
		if (ReferenceEquals(p, par)) return;
		Vector3 wp = position, ws = lossyScale;
		Quaternion wr = rotation;
		bool was = go.activeInHierarchy;
		par?.kids.Remove(this);
		par = p;
		p?.kids.Add(this);
		if (worldPositionStays) {
			position = wp;
			rotation = wr;
			Vector3 s = p == null ? Vector3.one : p.lossyScale;
			ls = new Vector3(s.x == 0 ? ls.x : ws.x / s.x, s.y == 0 ? ls.y : ws.y / s.y, s.z == 0 ? ls.z : ws.z / s.z);
		}
		if (p != null && p.go.asset && !go.asset) EngineHost.MakeAsset(go);
		if (was != go.activeInHierarchy) EngineHost.ActiveChanged(go, !was);
	}
	public Transform GetChild(int index) => kids[index];
}
}
