using UnityEngine;

/// <summary>
/// A blood drop: thrown up and sideways from where it is hit, it falls back khoangRoi below its start,
/// then hides into MainGamePlay.listGiotMauT. Speeds are given in hundredths of a unit per second.
/// </summary>
public class ControlGiotMau : MonoBehaviour {
	public float trongLuc = 1000f;

	private Vector3 speed;
	private float yEnd;

	public void setupMoveBullet (float x, float y, float z, float speedX, float speedY, float speedZ, float khoangRoi) {
		transform.position = new Vector3(x, y, z);
		speed = new Vector3(speedX, speedY, speedZ) / 100f;
		yEnd = y - khoangRoi;
	}

	void Update () {
		speed.y -= trongLuc * Time.deltaTime;
		transform.position += speed * Time.deltaTime;
		if (transform.position.y <= yEnd) {
			gameObject.SetActive(false);
			MainGamePlay.Instance.listGiotMauT.Add(gameObject);
		}
	}
}
