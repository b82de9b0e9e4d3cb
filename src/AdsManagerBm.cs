/*
 * Sets up three ad networks: AdMob, Unity Ads and ironSource. It attaches their event handlers and
 * offers show methods that fall back from one network to the next. AdsIntlize must run first,
 * because it creates the AdMob objects and starts every first load; BmData runs it by name through
 * Invoke. All IDs are read from BmData.mee, so that instance must already be set. Rewarded shows
 * can chain from ironSource to AdMob to Unity Ads, and the same coinsToAdd value travels down the
 * chain.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Base class of BmData that holds the AdMob, Unity Ads and ironSource calls. Every reward path
/// pays coinsToAdd through Resultmanager.mee.VideoSucess, so each show method stores the amount
/// before showing.
/// </summary>
public class AdsManagerBm : MonoBehaviour {

	//admob
	private InterstitialAd interstitial;
	private NativeExpressAdView nativeExpressAdView;
	/// <summary>
	/// Set true when the AdMob interstitial loads and false when it closes or sends the user out of
	/// the app; BmData.CallMyAds reads it to decide whether AdMob gets the next interstitial.
	/// </summary>
	public  static bool AdmobAdReady = false;

	//reward video by admob
	private RewardBasedVideoAd rewardBasedVideo;
	public static bool AdmobvideoAdReady = false;
	/// <summary>
	/// Holds the amount from the most recent show call. The reward callbacks read it when they
	/// fire, not when the ad was requested, so whatever was stored last is what gets paid.
	/// </summary>
	private int coinsToAdd;




	/// <summary>
	/// Invoked by its string name from BmData.Start, so renaming it breaks startup. It must assign
	/// rewardBasedVideo before RequestRewardBasedVideo runs, because that method dereferences it.
	/// </summary>
	protected void AdsIntlize()
	{


		//start admob
		MobileAds.Initialize (BmData.mee.AppId);

		// The reward video object is the shared singleton instance, so the handlers attached below
		// stay on it for the app's lifetime.
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		//Unity ads
		if (!Advertisement.isInitialized) {
			
			// Initialization is skipped when Unity Ads is already up; the show methods below also
			// initialize lazily if this has not happened.
			Advertisement.Initialize (BmData.mee.UnityId);

		}

	        // Both AdMob loads start here so that an interstitial or reward video can already be
	        // loaded when the first show call arrives.
	        RequestInterstitial ();
		RequestRewardBasedVideo ();


		// Assign subscription events to the relevant handler
		IronSourceEvents.onInterstitialAdReadyEvent +=InterstitialAdReadyEvent;
		IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;	
		IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent; 		
		IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;		
		IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;			
		IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;				
		IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;	


		IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
		IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;

		IronSourceEvents.onOfferwallAvailableEvent += OfferwallAvailableEvent;
		IronSourceEvents.onOfferwallOpenedEvent += OfferwallOpenedEvent;
		IronSourceEvents.onOfferwallShowFailedEvent += OfferwallShowFailedEvent;
		IronSourceEvents.onOfferwallAdCreditedEvent += OfferwallAdCreditedEvent;
		IronSourceEvents.onGetOfferwallCreditsFailedEvent += GetOfferwallCreditsFailedEvent;
		IronSourceEvents.onOfferwallClosedEvent += OfferwallClosedEvent;
		// Each ad unit is initialized in its own call with the same app ID: rewarded video, then
		// interstitial, then offerwall.
		IronSource.Agent.init (BmData.mee.IronSourceID, new string[]{IronSourceAdUnits.REWARDED_VIDEO});
		IronSource.Agent.init (BmData.mee.IronSourceID, new string[]{IronSourceAdUnits.INTERSTITIAL});
		IronSource.Agent.init (BmData.mee.IronSourceID, new string[]{IronSourceAdUnits.OFFERWALL});
		IronSource.Agent.shouldTrackNetworkState ( true );

		IronSourceConfig.Instance.setClientSideCallbacks(true);
		// Starts the first ironSource interstitial load so that an early CallMyAds call can find
		// one ready.
		LoadIronSourceInterstitial ();

	}
	 

		
	
	
	
	/// <summary>
	/// When Unity Ads is not initialized, this call only starts initialization and shows nothing,
	/// so a later call is needed. When no ad is ready it does nothing at all.
	/// </summary>
	public void showads_unity(){
		if (!Advertisement.isInitialized) {

			Advertisement.Initialize (BmData.mee.UnityId);
		}
		else {
		
			if (Advertisement.IsReady ()) {
		
				Advertisement.Show ();
			} 
		}

	}

	/// <summary>
	/// The amount is stored before any check, so HandleShowResult can pay it. Example:
	/// showadreward(40) → Finished → VideoSucess(40). A call made before initialization shows no
	/// ad.
	/// </summary>
	public void showadreward(int Mcoins=25){
		coinsToAdd = Mcoins;

		if (!Advertisement.isInitialized) {

			Advertisement.Initialize (BmData.mee.UnityId);
		}
		else {
			if (!Advertisement.IsReady("rewardedVideo")) {
				Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
				return;
			}

			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}



	/// <summary>
	/// Only a Finished result pays coins. A skipped ad shows a toast and pays nothing, and a failed
	/// one only logs an error.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			MyToast.mee.MyShowToastMethod("add rewards");
			Resultmanager.mee.VideoSucess(coinsToAdd);
			break;
		case ShowResult.Skipped:
			MyToast.mee.MyShowToastMethod("skiped");
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}




	///Admob related

	protected void RequestInterstitial()
	{
		// The previous interstitial is destroyed before a new one replaces it, and the handlers
		// are attached to each new instance. BmData.CallMyAds invokes this by name after a show so
		// that a fresh ad starts loading.
		if (interstitial != null) {
			interstitial.Destroy ();
		}

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd (BmData.mee.AdmobId);
		// Called when an ad request has successfully loaded.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.OnAdOpening += HandleInterstitialOpened;
		// Called when the ad is closed.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// load the interstitial with our request
		interstitial.LoadAd(CreateAdRequest());
		
	}

	//reeward video for admob
	protected void RequestRewardBasedVideo()
	{
		// In the shown code this load runs only from AdsIntlize.
		rewardBasedVideo.LoadAd(CreateAdRequest(), BmData.mee.RewardBasedVideo_Id);
	}


	// Returns an ad request with custom ad targeting.
	private AdRequest CreateAdRequest()
	{
		// Both the interstitial and the reward video requests are built here, so any change to
		// targeting or test devices applies to both.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddTestDevice("YOUR_TEST_DEVICE_ID")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}


	/// <summary>
	/// Expects AdsIntlize to have created the interstitial already. When no ad is loaded it only
	/// prints a message.
	/// </summary>
	protected void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else {
			print("Interstitial is not ready yet");
		}

	}

	/// <summary>
	/// Falls back to the Unity Ads rewarded placement with the same amount when no AdMob video is
	/// loaded. Example: ShowRewardBasedVideo(25) with nothing loaded → showadreward(25).
	/// </summary>
	public void ShowRewardBasedVideo(int Mcoins=25)
	{

		coinsToAdd = Mcoins;
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else {
			showadreward (coinsToAdd);
			print("Reward based video ad is not ready yet");
		}

	}
		


	#region Interstitial callback handlers
	//Admob
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		AdmobAdReady = true;
		print("HandleInterstitialLoaded event received");
	}
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		AdmobAdReady = false;
		print("HandleInterstitialClosed event received");

	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		AdmobAdReady = false;
		print("HandleInterstitialLeftApplication event received");
	}

	//reward video handlers


	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLoaded event received");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoClosed event received");
	}

	/// <summary>
	/// Pays the stored coinsToAdd; the amount carried in the Reward argument is not used.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		Resultmanager.mee.VideoSucess (coinsToAdd);


	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLeftApplication event received");
	}
	#endregion



	//ironsource

	//callbacks native
	void OnApplicationPause(bool isPaused) {		
		
		Debug.Log("OnApplicationPause isPaused=" + isPaused);
		// Forwards the app's pause and resume state to the ironSource agent.
		IronSource.Agent.onApplicationPause(isPaused);
	}



	//callbacks
	public void LoadIronSourceInterstitial()
	{
		
		

		// A new load is requested only when no interstitial is already ready.
		if (!IsIronSourceInterstitialAvailable ()) {

			IronSource.Agent.loadInterstitial ();
		}
	}

	/// <summary>
	/// Shows the ironSource interstitial when one is ready. Otherwise it requests an ironSource
	/// load and shows the AdMob interstitial in its place.
	/// </summary>
	public void ShowIronSourceInterstitial()
	{

		if (IsIronSourceInterstitialAvailable ()) {
			IronSource.Agent.showInterstitial ();
		} 
		else {
			if (!IsIronSourceInterstitialAvailable ()) {
				IronSource.Agent.loadInterstitial ();
			}
			ShowInterstitial ();
		}
	}

	/// <summary>
	/// Default amount is 75. With no ironSource video available, it re-initializes the rewarded
	/// unit and hands off to AdMob, which can hand off to Unity Ads in turn. Example: 75 with
	/// nothing loaded anywhere → showadreward(75) → Finished → VideoSucess(75).
	/// </summary>
	public void ShowIronSourceRewardVideo(int Mcoins=75){

		coinsToAdd = Mcoins;

		Debug.Log ("---- ShowRewardVideo available=");

		if (IsIronSourceRewardVideoAvailable ()) {
			IronSource.Agent.showRewardedVideo ();
		} else {

			IronSource.Agent.init (BmData.mee.IronSourceID, new string[]{ IronSourceAdUnits.REWARDED_VIDEO });
			ShowRewardBasedVideo (coinsToAdd);
		}
	}

	public bool IsIronSourceRewardVideoAvailable()
	{
		return IronSource.Agent.isRewardedVideoAvailable ();
	}

	public bool IsIronSourceInterstitialAvailable()
	{
		return IronSource.Agent.isInterstitialReady ();
	}


	/// <summary>
	/// The ironSource interstitial handlers only log and change no state, so readiness is always
	/// re-queried through IsIronSourceInterstitialAvailable.
	/// </summary>
	void InterstitialAdLoadFailedEvent (IronSourceError error)
	{
		Debug.Log ("-------Interstitial Ad load Failed Event");
	}
		
	void InterstitialAdShowSucceededEvent ()
	{
		Debug.Log ("-------Interstitial Ad Show Success Event");
	}

	void InterstitialAdShowFailedEvent (IronSourceError error)
	{
		Debug.Log ("-------Interstitial Ad Show Failed Event");
	}

	void InterstitialAdClickedEvent ()
	{
		Debug.Log ("-------Interstitial Ad Clicked Event");
	}

	void InterstitialAdClosedEvent ()
	{
		Debug.Log ("-------Interstitial Ad Closed Event");
	}

	void InterstitialAdReadyEvent ()
	{
		Debug.Log ("-------Interstitial Ad Ready Event");
	}

	void InterstitialAdOpenedEvent ()
	{
		Debug.Log ("-------Interstitial Ad Opened Event");
	}

	//rewardvideo

	void RewardedVideoAdOpenedEvent (){

		Debug.Log ("----- Reward video Opened event");
}

	void RewardedVideoAdClosedEvent(){

		Debug.Log ("----- Reward video Closed event");
}

	void RewardedVideoAvailabilityChangedEvent(bool available){
		Debug.Log ("----- Reward video Availablity event available=" + available);
}

	void RewardedVideoAdStartedEvent(){

		Debug.Log ("----- Reward video Started event");
}

	void RewardedVideoAdEndedEvent(){

		Debug.Log ("----- Reward video Ended event");
}

	void RewardedVideoAdRewardedEvent(IronSourcePlacement placement){

		Debug.Log ("----- Reward video rewarded event");
		// The amount comes from coinsToAdd, not from placement.
		Resultmanager.mee.VideoSucess (coinsToAdd);

}

	void RewardedVideoAdShowFailedEvent(IronSourceError error){

		Debug.Log ("----- Reward video show failed event");
}



	///offwerwall



	void OfferwallAvailableEvent (bool canShowOfferwall)
	{
	}
	/// <summary>
	/// Among the offerwall handlers, only the credited and closed events have bodies.
	/// </summary>
	void OfferwallOpenedEvent ()
	{
	}

	void OfferwallShowFailedEvent (IronSourceError error)
	{
	}

	void OfferwallAdCreditedEvent (Dictionary<string,object> dict)
	{
		MyToast.mee.MyShowToastMethod("credited ");
		// Pays the event's "credits" value instead of coinsToAdd. If that key is missing,
		// KeyNotFoundException is thrown before any coins are added.
		Resultmanager.mee.VideoSucess (System.Convert.ToInt32(dict["credits"]));
		Debug.Log ("I got OfferwallAdCreditedEvent, current credits = " + dict ["credits"] + "totalCredits = " + dict ["totalCredits"]);

	}
	void GetOfferwallCreditsFailedEvent (IronSourceError error)
	{
	}
	void OfferwallClosedEvent ()
	{
		MyToast.mee.MyShowToastMethod("credited close ");
	}


		

}
