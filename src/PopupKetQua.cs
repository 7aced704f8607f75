/*
 * Shows the end-of-mission result. setKq records kills, scores the run and fills the texts;
 * setupXh then slides the popup in, and when the slide ends completeMove freezes the game and
 * shows the continue prompt. Rank and coin bonus come from the remaining health fraction and the
 * current campaign's coinReward.
 */
using UnityEngine;

/***
 * Script cho popup đánh giá kết quả mission
 * */
public class PopupKetQua : MonoBehaviour
{
		public tk2dTextMesh txtHealth;
		public tk2dTextMesh txtKills;
		public tk2dTextMesh txtBonus;
		public tk2dTextMesh txtGold;
		public tk2dTextMesh txtGem;

		public tk2dTextMesh txtContinue;
		public tk2dSprite sprieRank;
		public tk2dSprite titleSprite;

		private bool isWin = false;

		/// <summary>
		/// Assigned only on a win; a loss leaves whatever value it held before.
		/// </summary>
		public int soTienHoanThanh = 0;

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}


		private void showThatBai ()
		{
				titleSprite.SetSprite ("txtThua");
		}

		private void showThang ()
		{
				titleSprite.SetSprite ("txtThang");
		}


		/**
		 * Setup kết quả. truyền vào,
		 *  Số máu còn lại
		 * Số máu tối đa
		 * Số zombie đã giết
		 * Thắng hay không
		 * */
		public void setKq (int hp, int maxHp, int kill, bool isWin)
		{
				ConfigGame.addSoZombieDaGietTrongGame (kill);
				this.isWin = isWin;
				MainGamePlay.Instance.btnControlPlayer.SetActive (false);
				float healthPercent = 0;
				if (isWin) {
						// sound
						SoundManager.Instance.resultWin ();
						showThang ();

						// Float division gives the health fraction, so 90 of 120 is 0.75, which
						// falls into rank A.
						healthPercent = (float)hp / maxHp;
						if (healthPercent >= 1.0f) {
								sprieRank.SetSprite ("iconS");
								txtBonus.text = "100%";

								// Rank S pays the base reward twice, so 5000 becomes 10000; each
								// getDataCampaignUtils call builds a fresh object from
								// ConfigGame.typeCampaign.
								soTienHoanThanh = ConfigGame.getDataCampaignUtils ().infoDetailCampaign.coinReward + ConfigGame.getDataCampaignUtils ().infoDetailCampaign.coinReward;
								txtGold.text = "" + soTienHoanThanh;
								txtGem.text = "" + ConfigGame.getDataCampaignUtils ().infoDetailCampaign.gemReward;

						} else if (healthPercent >= 0.6f) {
								sprieRank.SetSprite ("iconA");
								txtBonus.text = "50%";

								// Rank A adds half the base, truncated to int: 7000 gives 7000 +
								// 3500 = 10500.
								soTienHoanThanh = ConfigGame.getDataCampaignUtils ().infoDetailCampaign.coinReward + (int)(ConfigGame.getDataCampaignUtils ().infoDetailCampaign.coinReward * 0.5f);
								txtGold.text = "" + soTienHoanThanh;
								txtGem.text = "" + ConfigGame.getDataCampaignUtils ().infoDetailCampaign.gemReward;

						} else {
								sprieRank.SetSprite ("iconB");
								txtBonus.text = "0%";

								soTienHoanThanh = ConfigGame.getDataCampaignUtils ().infoDetailCampaign.coinReward;
								txtGold.text = "" + soTienHoanThanh;
								txtGem.text = "" + ConfigGame.getDataCampaignUtils ().infoDetailCampaign.gemReward;

						}

				} else {

						// sound
						SoundManager.Instance.resultLose ();
						showThatBai ();
						txtBonus.text = "0%";

						sprieRank.SetSprite ("iconF");
						txtGold.text = "0";
						txtGem.text = "0";
				}
		
				// On a loss healthPercent stays 0, so the health text reads 0%.
				txtHealth.text = (int)(healthPercent * 100) + "%";
				txtKills.text = kill + "";

				setupXh ();

		}


		void setupXh ()
		{
				txtContinue.gameObject.SetActive (false);
				// Starts at 1.5 × hCamera in local y, then tweens to local y 407 over one second
				// with an overshooting easeOutBack.
				this.transform.localPosition = new Vector3 (this.transform.localPosition.x, ConfigGameplayer.hCamera * 3 / 2, this.transform.localPosition.z);
				iTween.MoveTo (this.gameObject, iTween.Hash ("y", 407f, "time", 1.0f, "islocal", true, 
						"oncompletetarget", this.gameObject, "onComplete", "completeMove", "easeType", iTween.EaseType.easeOutBack));
		}

		private void completeMove ()
		{
				// A timeScale of 0 pauses time-scaled gameplay until other code changes it; the
				// continue text stays hidden until the popup has arrived.
				Time.timeScale = 0f;
				txtContinue.gameObject.SetActive (true);
		}
}
