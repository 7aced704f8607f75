using UnityEngine;

/// <summary>
/// Draws the gun in the character's hand: the gun's attachment on the skeleton's gun slot.
/// </summary>
public class HelpSpine : MonoBehaviour {
	[SpineSlot]
	public string slotSung = "sung";
	public string nameSung = InfoSung.strBasicGun;
	
	private SkeletonAnimation skeletonAnimation;
	
	void Awake() {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
	}
	
	public void setImageSung(string nameSung) {
		this.nameSung = nameSung;
		showSung();
	}
	
	public void showSung() {
		skeletonAnimation.skeleton.SetAttachment(slotSung, nameSung);
	}
	
	public void hideSung() {
		skeletonAnimation.skeleton.SetAttachment(slotSung, null);
	}
}
