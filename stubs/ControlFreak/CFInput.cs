// Stand-in for the Control Freak touch-input plug-in (CFInput, TouchStick). There is no touch
// screen: the host sets the axes, buttons and stick directly.
using System.Collections.Generic;
using UnityEngine;

public static class CFInput {
	static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
	static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool> ();

	public static float GetAxis (string name) { float v; return axes.TryGetValue (name, out v) ? v : 0f; }
	public static bool GetButton (string name) { bool v; return buttons.TryGetValue (name, out v) && v; }

	// Host setters.
	public static void SetAxis (string name, float value) { axes [name] = value; }
	public static void SetButton (string name, bool down) { buttons [name] = down; }
}

public class TouchStick : MonoBehaviour {
	bool pressed;
	Vector2 vec;

	public bool Pressed () { return pressed; }
	public Vector2 GetVec () { return vec; }

	// Host setters: the finger holds the stick at vec (each axis -1..1), or lets go.
	public void SetVec (Vector2 v) { pressed = true; vec = v; }
	public void Release () { pressed = false; vec = Vector2.zero; }
}
