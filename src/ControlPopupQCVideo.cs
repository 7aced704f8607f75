using UnityEngine;

/// <summary>
/// The free-gold popup: a video gives 2000 coins and 1 gem, up to 5 videos
/// (AdMobControllers counts them and turns the offer off).
/// </summary>
public class ControlPopupQCVideo : MonoBehaviour {
	public static ControlPopupQCVideo Instance;
	public static int countWatchVideo = 0;
	public static bool isActiveFreeGold = true;
	public tk2dTextMesh textPopup;
	public GameObject btnWatch;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Opens the popup with text; isShowWatch shows the button that plays the video.
	/// </summary>
	public void setTextPopup (string text, bool isShowWatch) {
		gameObject.SetActive (true);
		textPopup.text = text;
		btnWatch.SetActive (isShowWatch);
	}

	public void watchVideo () {
		AdMobControllers.Instance.PlayVideo (true);
	}

	public void close () {
		gameObject.SetActive (false);
	}
}
