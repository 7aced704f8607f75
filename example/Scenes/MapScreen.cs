using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The map screen: the sound bundle, the SoundManager (music source first, as its bundle tracks
	/// play on the first AudioSource), the settings panel "Settings" with its two icons, and the
	/// lucky-wheel popup.
	/// </summary>
	public static void BuildMapScreen()
	{
		new GameObject("AssetBundleSound").AddComponent<LoadAssetFromAssetBundle>();

		GameObject sound = new GameObject("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.audioMusic = sound.AddComponent<AudioSource>();
		soundManager.audioSound = sound.AddComponent<AudioSource>();

		GameObject settings = new GameObject("Settings");
		SettingManager settingManager = settings.AddComponent<SettingManager>();
		GameObject soundIcon = new GameObject("SoundIcon"), musicIcon = new GameObject("MusicIcon");
		soundIcon.transform.parent = musicIcon.transform.parent = settings.transform;
		settingManager.soundBtn = soundIcon.AddComponent<tk2dSprite>();
		settingManager.musicBtn = musicIcon.AddComponent<tk2dSprite>();

		BuildWheelPopup();
	}
}
