// Stand-in for the Spine runtime's Unity part (namespace Spine.Unity): SkeletonRenderer,
// SkeletonAnimation (advances its animation state every frame, then raises UpdateLocal) and the
// inspector attributes SpineAnimation, SpineSlot and SpineAttachment.
using System;
using UnityEngine;

namespace Spine.Unity {
	public delegate void UpdateBonesDelegate (SkeletonRenderer skeletonRenderer);

	public class SkeletonRenderer : MonoBehaviour {
		Skeleton skel;
		// Made on first use, so every copy of a prefab gets its own.
		public Skeleton skeleton { get { return skel ?? (skel = new Skeleton ()); } }
	}

	public class SkeletonAnimation : SkeletonRenderer {
		AnimationState st;
		public AnimationState state { get { return st ?? (st = new AnimationState ()); } }
		public bool loop;
		public event UpdateBonesDelegate UpdateLocal;

		// Setting a name other than the one playing starts it on track 0 with `loop`.
		public string AnimationName {
			get { TrackEntry e = state.GetCurrent (0); return e == null ? null : e.name; }
			set { if (value != AnimationName) state.SetAnimation (0, value, loop); }
		}

		public void Update () { Update (Time.deltaTime); }

		public void Update (float deltaTime) {
			state.Update (deltaTime);
			state.Apply (skeleton);
			if (UpdateLocal != null) UpdateLocal (this);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SpineAnimation : Attribute {
		public SpineAnimation (string startsWith = "", string dataField = "") { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SpineSlot : Attribute {
		public SpineSlot (string startsWith = "", string dataField = "") { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SpineAttachment : Attribute {
		public SpineAttachment (bool currentSkinOnly = true, bool returnAttachmentPath = false, bool placeholdersOnly = false,
			string slotField = "", string dataField = "") { }
	}
}
