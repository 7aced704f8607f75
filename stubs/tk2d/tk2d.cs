// Stand-in for 2D Toolkit (tk2dSprite, tk2dClippedSprite, tk2dTextMesh, tk2dSpriteAnimator): no
// drawing; the state a renderer would draw is kept. Sprite names share one id table, standing in
// for the sprite collection.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	static readonly List<string> names = new List<string> ();

	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public string spriteName { get { return spriteId >= 0 && spriteId < names.Count ? names [spriteId] : null; } }

	public void SetSprite (int id) { spriteId = id; }

	public void SetSprite (string name) {
		int id = names.IndexOf (name);
		if (id < 0) { id = names.Count; names.Add (name); }
		spriteId = id;
	}
}

public class tk2dSprite : tk2dBaseSprite {
}

public class tk2dClippedSprite : tk2dBaseSprite {
	public Rect ClipRect = new Rect (0, 0, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

// A clip plays for ClipLength seconds of game time.
public class tk2dSpriteAnimator : MonoBehaviour {
	public static float ClipLength = 0.5f;
	string clip;
	float left;

	public void Play (string name) { clip = name; left = ClipLength; }

	public bool IsPlaying (string name) { return left > 0 && clip == name; }

	void Update () { left -= Time.deltaTime; }
}
