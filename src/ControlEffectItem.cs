/*
 * Plays a one-shot buff animation chosen by item type on a tk2d animator, then hides the object
 * once the clip stops.
 */
using UnityEngine;
using System.Collections;

public class ControlEffectItem : MonoBehaviour {
	public tk2dSpriteAnimator anim;
	string nameAnim;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setupEffectItem(DataCurrentItemInGame.DATAITEMINGAME typeItem){
		// Types without a case, such as the mech items, keep the nameAnim from an earlier call.
		switch (typeItem) {
		case DataCurrentItemInGame.DATAITEMINGAME.HP :
			nameAnim = "effectHp";
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.DEF :
			nameAnim = "effectArmor";
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.POWER :
			nameAnim = "effectAttack";
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.SPEED :
			nameAnim = "effectSpeed";
			break;
		}
		// Stopping by name first restarts the clip cleanly if a new effect arrives while one is
		// still playing.
		StopCoroutine("CallAnim");
		StartCoroutine("CallAnim");
	}

	IEnumerator CallAnim () {
		anim.Play(nameAnim);
		// Waits frame by frame until the clip ends before deactivating.
		while (anim.IsPlaying(nameAnim)) {
			yield return null;
		}
		gameObject.SetActive(false);
	}
}
