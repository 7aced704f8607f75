using UnityEngine;

/// <summary>
/// Shakes the camera for shake seconds. camTransform is the rig whose x is the view's left edge, which
/// the game reads; the shake moves only this camera inside it, so the rig keeps its place.
/// </summary>
public class CameraShake : MonoBehaviour {
	public static CameraShake Instance;
	public Transform camTransform;
	public float shake;
	public float shakeAmount = 8f;

	private Vector3 originalPos;

	void Awake () {
		Instance = this;
		originalPos = transform.localPosition;
	}

	void Update () {
		if (shake > 0) {
			transform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeAmount;
			shake -= Time.deltaTime;
		} else {
			shake = 0;
			transform.localPosition = originalPos;
		}
	}

	public void shakeCamera (float time) {
		shake = time;
	}
}
