using UnityEngine;

/// <summary>
/// Loads the sound bundle (maintheme, inwar, prewar, defeat) from the streaming assets once and
/// keeps it for SoundManager's bundle music across scenes.
/// </summary>
public class LoadAssetFromAssetBundle : MonoBehaviour
{
	public static LoadAssetFromAssetBundle Instance;
	public AssetBundle bundleSound;

	void Awake ()
	{
		// A bundle can be loaded only once, so a later scene's copy gives way to the first.
		if (Instance != null) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
		bundleSound = AssetBundle.LoadFromFile (Application.streamingAssetsPath + "/sound");
	}
}
