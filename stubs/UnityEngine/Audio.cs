// Stand-in for Unity's engine (UnityEngine): AudioClip and AudioSource. Nothing is heard; the source
// keeps what it was asked to play (lastPlayed, playCount) for the host and tests to look at.
namespace UnityEngine {

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1f;
	public bool mute, loop;
	bool playing;
	/// <summary>Host side: the last clip given to Play or PlayOneShot (muted or not), and how many plays.</summary>
	public AudioClip lastPlayed { get; private set; }
	public int playCount { get; private set; }

	public bool isPlaying => playing && clip != null;
	public void Play() { playing = true; Played(clip); }
	public void Stop() => playing = false;
	public void PlayOneShot(AudioClip clip) => Played(clip);
	void Played(AudioClip c) { lastPlayed = c; playCount++; }
}
}
