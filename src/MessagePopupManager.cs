using UnityEngine;

/// <summary>
/// The message popup of the shop: a text, the waiting icon and the OK button that closes it.
/// </summary>
public class MessagePopupManager : MonoBehaviour {
	public static MessagePopupManager Instance;
	public GameObject popup;
	public tk2dTextMesh textMessage;
	public GameObject iconWait;
	public GameObject btnOk;

	void Awake () {
		Instance = this;
	}

	public void showMessage (string message, bool isWait) {
		showMessage (message, isWait, true);
	}

	/// <summary>
	/// isWait shows the waiting icon; isShowOk the OK button, which a wait message leaves out so the
	/// popup stays until the answer replaces it.
	/// </summary>
	public void showMessage (string message, bool isWait, bool isShowOk) {
		popup.SetActive (true);
		textMessage.text = message;
		iconWait.SetActive (isWait);
		btnOk.SetActive (isShowOk);
	}

	public void close () {
		popup.SetActive (false);
	}
}
