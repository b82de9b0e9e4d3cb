using UnityEngine;
using UnityEngine.UI;

public class GamePromotion : MonoBehaviour {

	public GameObject GamePromotion_obj;
	public Image MenuAd_img;
	public static GamePromotion mee;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Shows the downloaded menu ad when title data asked for the external ad, else goes on to the game.
	/// </summary>
	public void ShowMenuAd () {
		if (BmData.needExternalAd == "yes") {
			MenuAd_img.sprite = BmData.MenuAd_Image;
			GamePromotion_obj.SetActive (true);
		} else {
			Application.LoadLevel (1);
		}
	}

	public void CloseMenuAd () {
		GamePromotion_obj.SetActive (false);
		Application.LoadLevel (1);
	}
}
