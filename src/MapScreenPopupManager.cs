using UnityEngine;

/// <summary>
/// Opens the map screen's popups.
/// </summary>
public class MapScreenPopupManager : MonoBehaviour {
	public MapScreenControlScript mapScreenControlSript;
	public GameObject quaySoPopup;

	public void showQuaySo () {
		quaySoPopup.SetActive (true);
	}
}
