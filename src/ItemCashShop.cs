/*
 * Backs one cash-shop button. OnBuy maps the button's id to a store product key and hands the
 * purchase to AdMobControllers with this object as the InAppPInterface callback. The OnSuccess and
 * OnFail callbacks then show a popup. Item 7 is a one-time pack. Both Start and OnSuccess grey it
 * out and disable its collider once Prefs records it as bought.
 */
using UnityEngine;
public class ItemCashShop : MonoBehaviour , InAppPInterface{
    public int id;
    public string name;

    // Use this for initialization
    void Start()
    {
        // The same check runs in OnSuccess, so the pack locks either when the shop opens or right
        // after a successful purchase.
        if (id == 7 && Prefs.Instance().isHadBuyFirstSpecialPack1())
        {
			GetComponent<tk2dSprite> ().color = Color.gray;
			GetComponent<Collider> ().enabled = false;

        }
    }

    public void OnBuy()
    {
        SoundManager.Instance.soundBtnClick();
        if (AdMobControllers.Instance != null)
        {



			AdMobControllers.isBuying = false;
			// The wait popup is shown before the id is checked.
			MessagePopupManager.Instance.showMessage ("Please wait!", true, false);
            
            // Ids 1–3 request coin products, 4–6 gem products and 7 the pack. Any other id leaves
            // the wait popup up but starts no purchase.
            if (this.id == 1)
            {
				AdMobControllers.Instance.Buy("coin1", this);

            }
            else if (this.id == 2)
            {
				AdMobControllers.Instance.Buy("coin2", this);
            }
            else if (this.id == 3)
            {

                AdMobControllers.Instance.Buy("coin3", this);
            }
            else if (this.id == 4)
            {
                AdMobControllers.Instance.Buy("gem1", this);
            }
            else if (this.id == 5)
            {
                AdMobControllers.Instance.Buy("gem2", this);
            }
            else if (this.id == 6)
            {
                AdMobControllers.Instance.Buy("gem3", this);
            }
            else if (this.id == 7)
            {
				AdMobControllers.Instance.Buy("pack1", this);
            }

        }
        else
        {
			// When no AdMobControllers instance exists, nothing is requested and only the error
			// popup shows.
			MessagePopupManager.Instance.showMessage ("Sorry, We have some error!", false);
        }
    }

    public void OnSuccess()
    {
		MessagePopupManager.Instance.showMessage ("Success", false);

		// The pack locks only if Prefs already holds the bought flag by the time this callback
		// runs.
		if (id == 7 && Prefs.Instance().isHadBuyFirstSpecialPack1())
		{
			GetComponent<tk2dSprite> ().color = Color.gray;
			GetComponent<Collider> ().enabled = false;
			
		}

    }

    public void OnFail()
    {
		MessagePopupManager.Instance.showMessage ("Fail", false);

    }

	/// <summary>
	/// The string overloads ignore their message and show the same fixed text as the parameterless
	/// ones.
	/// </summary>
	public void OnSuccess(string mess){
		MessagePopupManager.Instance.showMessage ("Success", false);

	}
	
	public void OnFail(string mess){
		MessagePopupManager.Instance.showMessage ("Fail", false);

	}
}
