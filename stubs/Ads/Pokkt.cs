// Stand-in for the Pokkt video-ad plug-in (namespace Pokkt): one video is cached on a later frame
// after InitPokkt or CacheVideoCampaign; playing it raises, on a later frame and in order,
// displayed, completed, gratified (incentivised only) and closed. With nothing cached the
// download-failed event is raised instead.
using System;
using UnityEngine;

namespace Pokkt {
	public enum PokktIntegrationType { INTEGRATION_TYPE_ALL }

	public class PokktConfig {
		public string ApplicationId, SecurityKey, ScreenName;
		public PokktIntegrationType IntegrationType;
		public bool AutoCacheVideo, SkipEnabled, Incentivised, BackButtonDisabled;
		public int DefaultSkipTime;
	}

	public class PokktDispatcher {
#pragma warning disable CS0067 // skipping is never raised: the video always plays to its end
		public event Action<string> VideoClosedEvent, VideoSkippedEvent, VideoCompletedEvent, VideoGratifiedEvent,
			VideoDisplayedEvent, DownloadCompletedEvent, DownloadFailedEvent;
#pragma warning restore CS0067

		internal void Cached () { DownloadCompletedEvent?.Invoke (PokktManager.GetVideoVc ().ToString ()); }
		internal void Failed () { DownloadFailedEvent?.Invoke ("No video cached"); }

		internal void Played (bool incentivised) {
			VideoDisplayedEvent?.Invoke ("");
			VideoCompletedEvent?.Invoke ("");
			if (incentivised) VideoGratifiedEvent?.Invoke (PokktManager.GetVideoVc ().ToString ());
			VideoClosedEvent?.Invoke ("");
		}
	}

	public static class PokktManager {
		public static PokktDispatcher Dispathcer = new PokktDispatcher ();
		static bool cached;

		public static void StartSession () { }
		public static void EndSession () { }
		public static void InitPokkt () { CacheVideoCampaign (); }

		public static void CacheVideoCampaign () {
			EngineHost.NextFrame (() => { cached = true; Dispathcer.Cached (); });
		}

		public static bool IsVideoAvailable () { return cached; }
		public static float GetVideoVc () { return 1f; }

		public static void GetVideo (PokktConfig config) { Play (config.Incentivised); }
		public static void GetVideoNonIncent (PokktConfig config) { Play (false); }

		static void Play (bool incentivised) {
			bool had = cached;
			cached = false;
			EngineHost.NextFrame (() => { if (had) Dispathcer.Played (incentivised); else Dispathcer.Failed (); });
		}
	}
}
