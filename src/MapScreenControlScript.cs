using UnityEngine;

/// <summary>
/// The map screen's marks: the lucky-wheel button shows a mark while a free spin is left today.
/// </summary>
public class MapScreenControlScript : MonoBehaviour {
	public GameObject iconQuaySoFree;

	void Start () {
		LockScene.currentScreen = "MapScreen";
		checkQuaysoActive ();
	}

	public void checkQuaysoActive () {
		iconQuaySoFree.SetActive (SaveLoadStateGame.Instance ().dataStateGame.freeXoayCoinToday
			|| SaveLoadStateGame.Instance ().dataStateGame.freeXoayGemToday
			|| SaveLoadStateGame.Instance ().dataStateGame.freeXoayItemToday);
	}
}
