// Stand-in for the Spine runtime, core part (namespace Spine): animation state with tracks,
// skeleton and bones. There is no skeleton data: every animation lasts AnimationState.DefaultLength
// seconds.
using System.Collections.Generic;
using System.Linq;

namespace Spine {
	public class TrackEntry {
		public string name;
		public float time, lastTime, endTime, delay;
		public bool loop;
		public TrackEntry next;
		public override string ToString () { return name; }
	}

	public class AnimationState {
		readonly List<TrackEntry> tracks = new List<TrackEntry> ();
		public static float DefaultLength = 1f;
		public float TimeScale = 1f;

		public TrackEntry GetCurrent (int track) { return track < tracks.Count ? tracks [track] : null; }

		void SetCurrent (int track, TrackEntry e) {
			while (tracks.Count <= track) tracks.Add (null);
			tracks [track] = e;
		}

		static TrackEntry Entry (string name, bool loop) {
			return new TrackEntry { name = name, loop = loop, endTime = DefaultLength };
		}

		public TrackEntry SetAnimation (int track, string name, bool loop) {
			TrackEntry e = Entry (name, loop);
			SetCurrent (track, e);
			return e;
		}

		// Queued after the last entry of the track; delay <= 0 counts from that entry's end.
		public TrackEntry AddAnimation (int track, string name, bool loop, float delay) {
			TrackEntry e = Entry (name, loop), last = GetCurrent (track);
			if (last == null) { SetCurrent (track, e); return e; }
			while (last.next != null) last = last.next;
			e.delay = delay <= 0 ? last.endTime + delay : delay;
			last.next = e;
			return e;
		}

		// A non-looping entry that has run past its end with nothing queued leaves its track empty.
		public void Update (float delta) {
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry e = tracks [i];
				if (e == null) continue;
				if (e.next != null && e.lastTime >= e.next.delay) {
					e.next.time = e.lastTime - e.next.delay;
					tracks [i] = e = e.next;
				} else if (!e.loop && e.lastTime > e.endTime) {
					tracks [i] = null;
					continue;
				}
				e.time += delta;
			}
		}

		public void Apply (Skeleton skeleton) {
			foreach (TrackEntry e in tracks) if (e != null) e.lastTime = e.time;
		}

		public override string ToString () {
			string s = string.Join (", ", tracks.Where (e => e != null));
			return s.Length == 0 ? "<none>" : s;
		}
	}

	public class Bone {
		public float x, y, Rotation;
	}

	// Bones are made on first lookup; attachments shown per slot are kept by name.
	public class Skeleton {
		readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone> ();
		public readonly Dictionary<string, string> attachments = new Dictionary<string, string> ();

		public Bone FindBone (string name) {
			Bone b;
			if (!bones.TryGetValue (name, out b)) bones [name] = b = new Bone ();
			return b;
		}

		public void SetAttachment (string slot, string attachment) { attachments [slot] = attachment; }

		public void SetToSetupPose () {
			foreach (Bone b in bones.Values) b.x = b.y = b.Rotation = 0;
		}
	}
}
