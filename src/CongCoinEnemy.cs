/*
 * A floating "+N" coin popup that rises at 70 units per second while fading. When it expires it
 * deactivates itself and returns to MainGamePlay.Instance.listCoinT for reuse, with full alpha
 * restored so the next use starts visible.
 */
using UnityEngine;

public class CongCoinEnemy : MonoBehaviour {
	public tk2dTextMesh txtCoin;
	public tk2dSprite spriteCoin;
	float timeHive = 3;
	float heightLen = 70;
	// Use this for initialization
	void Start () {
	
	}


	public void setIndexCoin(int indexCoin){
		txtCoin.text = "+"+indexCoin;
		// Cancelling first gives a reused popup a fresh one-second timer instead of an earlier
		// pending one.
		CancelInvoke("DestroyCoin");
		Invoke("DestroyCoin",1);

	}
	
	// Update is called once per frame
	void Update () {
		Color tempColor = spriteCoin.color;
		// Alpha falls by deltaTime/3 per frame, so it would take 3 s to reach 0 from 1; the
		// 1-second Invoke ends it sooner, at about alpha 0.67.
		tempColor.a -= Time.deltaTime/timeHive;
		if(tempColor.a <= 0){
			DestroyCoin();
		}else{
			txtCoin.color = tempColor;
			spriteCoin.color = tempColor;
		}
		transform.Translate(0,Time.deltaTime*heightLen,0);
	}
	void resetColorCoin(){
		Color tempColor = spriteCoin.color;
		tempColor.a = 1;
		txtCoin.color = tempColor;
		spriteCoin.color = tempColor;
	}
	void DestroyCoin(){
		gameObject.SetActive(false);
		MainGamePlay.Instance.listCoinT.Add(gameObject);
		Color tempColor = spriteCoin.color;
		tempColor.a = 1;
		txtCoin.color = tempColor;
		spriteCoin.color = tempColor;
	}

}
