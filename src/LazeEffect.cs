using UnityEngine;

/// <summary>
/// The laser gun's beam. isActive shows the beam (tiaLaze, whose child carries the isLazeGun
/// collider); isChangeLaze is set while the beam stops on an enemy.
/// </summary>
public class LazeEffect : MonoBehaviour {
	public bool isActive;
	public bool isChangeLaze;
	public GameObject tiaLaze;

	void Update () {
		tiaLaze.SetActive(isActive);
	}
}
