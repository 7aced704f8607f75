using UnityEngine;

/// <summary>
/// Holds the transforms only; this class runs no logic.
/// </summary>
public class QuaySoSection : MonoBehaviour {
	public Transform beginPoint, endPoint;
	public Transform[] items;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
