// Stand-in for the Pokkt video-ad plug-in (namespace Pokkt): one video is cached on a later frame
// after InitPokkt or CacheVideoCampaign, and asking for a video with none cached fetches one first;
// playing it raises, on a later frame and in order, displayed, completed, gratified (incentivised
// only) and closed.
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
		public event Action<string> VideoClosedEvent, VideoCompletedEvent, VideoGratifiedEvent,
			VideoDisplayedEvent, DownloadCompletedEvent;
#pragma warning disable CS0067 // never raised: the video always downloads and plays to its end
		public event Action<string> VideoSkippedEvent, DownloadFailedEvent;
#pragma warning restore CS0067

		internal void Cached () { DownloadCompletedEvent?.Invoke (PokktManager.GetVideoVc ().ToString ()); }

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
			if (!cached) CacheVideoCampaign ();
			EngineHost.NextFrame (() => { cached = false; Dispathcer.Played (incentivised); });
		}
	}
}
