using UnityEngine;

/// <summary>
/// The in-game tutorial: listBuoc holds one object per step; a step with a ControlFirstTurGame popup
/// slides it in. It starts at step 0 until the tutorial has been finished once.
/// </summary>
public class ControlTurtoGamePlay : MonoBehaviour {
	public static ControlTurtoGamePlay Instance;
	public int idTur;
	public GameObject[] listBuoc;

	void Awake () {
		Instance = this;
	}

	void Start () {
		if (!Prefs.Instance().isHadFinishTutorInGame()) {
			setupViTriSang(0);
		}
	}

	public void setupViTriSang (int step) {
		idTur = step;
		if (step >= listBuoc.Length) {
			ConfigGame.setFinishTutorInGame();
			return;
		}
		listBuoc[step].SetActive(true);
		ControlFirstTurGame popup = listBuoc[step].GetComponent<ControlFirstTurGame>();
		if (popup != null) {
			popup.setupXh();
		}
	}
}
