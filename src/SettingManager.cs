/*
 * Runs a settings panel with sound and music buttons. Each toggle plays a click, flips the flag
 * stored in ConfigGame, then redraws both button sprites from the stored flags. Start syncs the
 * icons, and Close hides the panel.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour {
    public tk2dSprite soundBtn, musicBtn;

    public void Close() {
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start () {
	    updateIcon();
	}
	
	// Update is called once per frame
	void Update () {
	    	
	}

    /// <summary>
    /// Reads both flags fresh on every call, so the icons follow the stored state rather than any
    /// cached copy.
    /// </summary>
    public void updateIcon() {
        if (ConfigGame.isSoundOn()) {
            soundBtn.SetSprite("sound_on");
        } else {
            soundBtn.SetSprite("sound_off");
        }
        if (ConfigGame.isMusicOn()) {
            musicBtn.SetSprite("music_on");
        } else {
            musicBtn.SetSprite("music_off");
        }
    }

    public void toggleSound() {
        SoundManager.Instance.soundBtnClick();
        // Flips the flag before updateIcon runs, so the sprite shows the new state.
        ConfigGame.toggleSound();
        updateIcon();
    }

    public void toggleMusic() {
        SoundManager.Instance.soundBtnClick();
        ConfigGame.toggleMusic();
        updateIcon();
    }
}
