/*
 * Startup object for the first scene. It publishes itself as the static mee, survives scene loads
 * and animates the logo. With network access it starts the ads after 1 second and the menu ad
 * after 6 seconds; without it, it loads scene 1. CallMyAds chooses which interstitial network to
 * show.
 */
using UnityEngine;

public class BmData : AdsManagerBm {
	
	public static string NeedMenuAd = "false";
	public static string needExternalAd = "false";
	public static string MenuAdUrl="false";
	public static string MenuAdImage="false";
	public static string GameToDownload="false";
	public static float AddDelay =1;
	public static float AddBDelay;
	public static string NeedWelcomeOffer= "no";

	//new keys
	public static string needrate ="no";
	public static string mg1url = "no";
	public static string mg2url = "no";
	public static string insale="no";
	public static string showads="no";
	public static string infomsg=string.Empty;


	public static Sprite MenuAd_Image;
	public static Sprite more1_Image;
	public static Sprite more2_Image;

	public GameObject moon;
	public GameObject logo;
	public string[]StoreIds ;
	public string AppId=string.Empty;
	public string AdmobId=string.Empty;
	public string UnityId=string.Empty;
	public string IronSourceID=string.Empty;
	public string RewardBasedVideo_Id =string.Empty;
	public static bool RequestRaised =false;

	private int callCount;

	public static BmData mee;
	void Start () {
		mee = this;
		DontDestroyOnLoad (this);
		logoAnim ();

		if (Application.internetReachability != NetworkReachability.NotReachable) {

			// Both methods are invoked by string name, so they must keep these names.
			Invoke ("AdsIntlize", 1);
			Invoke ("CallAfterLoad",6);
		} else {
			Invoke ("LoadNextScene", 1);
		}
	}




	void LoadNextScene(){
		Application.LoadLevel (1);
	}




	void CallAfterLoad()
	{
		GamePromotion.mee.ShowMenuAd ();
	}




	void logoAnim(){
		iTween.ScaleFrom (logo.gameObject, iTween.Hash ("x", 0, "y", 0, "delay", 1));
		iTween.ScaleFrom (moon.gameObject, iTween.Hash ("x", 0, "y", 0, "delay", 1.5));

	}


	public void CallMyAds()
	{
		if (insale == "yes" && showads == "yes") {
			callCount++;
			// Every third qualifying call goes to ironSource, and the others go to AdMob when an
			// interstitial is loaded. Example: calls 1 and 2 → AdMob if ready, call 3 →
			// ironSource.
			if (callCount % 3 == 0) {
				ShowIronSourceInterstitial ();
			}
			else if (AdmobAdReady) {
				RequestRaised = false;
				ShowInterstitial ();
			}
			else{
				ShowIronSourceInterstitial ();
			}

			// This flag allows only one scheduled RequestInterstitial at a time; it is cleared
			// again only when AdMob is chosen.
			if (!RequestRaised) {
				Invoke ("RequestInterstitial", AddDelay);
				RequestRaised = true;
			}


		}
	
	}

	void Update () {
	
	}

}
