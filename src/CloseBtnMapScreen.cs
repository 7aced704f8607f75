using UnityEngine;

/// <summary>
/// The close button of a map-screen popup: hides the popup and lets the map screen update.
/// </summary>
public class CloseBtnMapScreen : MonoBehaviour {
	public MapScreenPopupManager popupManager;

	public void close () {
		gameObject.SetActive (false);
		popupManager.mapScreenControlSript.checkQuaysoActive ();
	}
}
