using UnityEngine;
using System.Collections;

/// <summary>
/// One prize wheel of the lucky-wheel popup: its spin button and its QuaySoSection, whose items are
/// the prizes 1 to 12 in order.
/// </summary>
public class ControlQuaySo : MonoBehaviour {
	public QuaySoPopupManager quaySoPopupManager;
	public QuaySoSection section;
	/// <summary>
	/// The wheel's column in finishXoay: 1 coins, 2 gems, 3 items.
	/// </summary>
	public int cot;
	public tk2dSprite btnXoay;
	public tk2dTextMesh textXoay;
	public string textCost;
	public float timeXoay = 3f;

	public void enableXoayBtn (bool isFree) {
		btnXoay.color = Color.white;
		btnXoay.GetComponent<Collider> ().enabled = true;
		textXoay.text = isFree ? "Free" : textCost;
	}

	public void disableXoayBtn () {
		btnXoay.color = Color.gray;
		btnXoay.GetComponent<Collider> ().enabled = false;
	}

	public void xoay () {
		StartCoroutine (chayXoay (Random.Range (1, 13)));
	}

	/// <summary>
	/// The items run from beginPoint to endPoint and come round again at beginPoint; the wheel turns
	/// twice, then slows down until prize id stands halfway between the two points.
	/// </summary>
	IEnumerator chayXoay (int id) {
		Vector3 begin = section.beginPoint.position;
		Vector3 dir = section.endPoint.position - begin;
		float length = dir.magnitude;
		dir = dir / length;
		float[] start = new float[section.items.Length];
		for (int i = 0; i < start.Length; i++) {
			start [i] = Vector3.Dot (section.items [i].position - begin, dir);
		}
		float total = 2 * length + Mathf.Repeat (length / 2 - start [id - 1], length);
		float t = 0;
		while (t < timeXoay) {
			t = Mathf.Min (t + Time.deltaTime, timeXoay);
			float k = 1 - (1 - t / timeXoay) * (1 - t / timeXoay);
			for (int i = 0; i < start.Length; i++) {
				section.items [i].position = begin + dir * Mathf.Repeat (start [i] + total * k, length);
			}
			yield return null;
		}
		quaySoPopupManager.finishXoay (cot, id);
	}
}
