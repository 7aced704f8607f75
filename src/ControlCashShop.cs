/*
 * Runs once when the cash shop opens. It picks up the shop controller from a registration
 * component if one is attached. It also spawns a first-purchase offer the first time the shop is
 * ever opened.
 */
using UnityEngine;


public class ControlCashShop : MonoBehaviour {
	public ShopScreenControlScript controlScript;
	// Use this for initialization
	void Start () {
		// controlScript keeps its Inspector value unless a RegisControlShopScriptComponent sits on
		// this same GameObject.
		RegisControlShopScriptComponent r = GetComponent<RegisControlShopScriptComponent>();
		if(r != null){
			controlScript = r.shopControl;
		}


		// The Prefs flag is set right after spawning, so the offer shows on one visit only and is
		// skipped on every later one.
		if(!(Prefs.Instance().isHadAppearBuyFirstPack())){
			Debug.Log("Cash shop: appert buy first back ");
			GameObject go =  (GameObject) Instantiate(FirstBuyAdModel,new Vector3(640,360,-31),Quaternion.identity);
			go.transform.parent = this.transform;
			Prefs.Instance().setHadAppearBuyFirstPack();
		}else{
			Debug.Log("no : Cash shop: appert buy first back ");
		}
	}

	public GameObject FirstBuyAdModel;
	
	// Update is called once per frame
	void Update () {
		
	}
}
