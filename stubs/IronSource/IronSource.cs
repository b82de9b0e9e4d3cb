// Stands in for the ironSource ad SDK, an ad service that is not rebuilt: only what AdsManagerBm calls. Ads
// come when the network has one to give (the host's switch, IronSource.HasAds); OfferCompleted is the host's
// side of the offerwall, as the network reports a completed offer.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class IronSourceAdUnits {
	public const string REWARDED_VIDEO = "rewardedvideo";
	public const string INTERSTITIAL = "interstitial";
	public const string OFFERWALL = "offerwall";
}

public class IronSourceError {
	public string description;
}

public class IronSourcePlacement {
}

public class IronSourceConfig {
	public static IronSourceConfig Instance = new IronSourceConfig ();
	internal bool clientSideCallbacks;

	public void setClientSideCallbacks (bool status) => clientSideCallbacks = status;
}

public static class IronSourceEvents {
	public static Action onInterstitialAdReadyEvent, onInterstitialAdShowSucceededEvent, onInterstitialAdClickedEvent, onInterstitialAdOpenedEvent, onInterstitialAdClosedEvent;
	public static Action<IronSourceError> onInterstitialAdLoadFailedEvent, onInterstitialAdShowFailedEvent;
	public static Action onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent, onRewardedVideoAdStartedEvent, onRewardedVideoAdEndedEvent;
	public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
	public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
	public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
	public static Action<bool> onOfferwallAvailableEvent;
	public static Action onOfferwallOpenedEvent, onOfferwallClosedEvent;
	public static Action<IronSourceError> onOfferwallShowFailedEvent, onGetOfferwallCreditsFailedEvent;
	public static Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
}

public class IronSource {
	public static IronSource Agent = new IronSource ();
	public static bool HasAds = true;
	List<string> units = new List<string> ();
	bool interstitialReady, videoReady;
	int totalCredits;

	public void init (string appKey, string[] adUnits) {
		units.AddRange (adUnits);
		if (adUnits.Contains (IronSourceAdUnits.REWARDED_VIDEO)) {
			videoReady = HasAds;
			IronSourceEvents.onRewardedVideoAvailabilityChangedEvent?.Invoke (videoReady);
		}
		if (adUnits.Contains (IronSourceAdUnits.OFFERWALL))
			IronSourceEvents.onOfferwallAvailableEvent?.Invoke (true);
	}

	public void shouldTrackNetworkState (bool track) {
	}

	public void onApplicationPause (bool isPaused) => Debug.Log ("ironSource: application paused " + isPaused);

	public void loadInterstitial () {
		interstitialReady = HasAds && units.Contains (IronSourceAdUnits.INTERSTITIAL);
		if (interstitialReady)
			IronSourceEvents.onInterstitialAdReadyEvent?.Invoke ();
		else
			IronSourceEvents.onInterstitialAdLoadFailedEvent?.Invoke (new IronSourceError { description = "No ads to show" });
	}

	public bool isInterstitialReady () => interstitialReady;

	public void showInterstitial () {
		if (!interstitialReady)
			return;
		Debug.Log ("ironSource: showing interstitial");
		IronSourceEvents.onInterstitialAdOpenedEvent?.Invoke ();
		IronSourceEvents.onInterstitialAdShowSucceededEvent?.Invoke ();
		interstitialReady = false;
		IronSourceEvents.onInterstitialAdClosedEvent?.Invoke ();
	}

	public bool isRewardedVideoAvailable () => videoReady;

	public void showRewardedVideo () {
		if (!videoReady)
			return;
		Debug.Log ("ironSource: showing rewarded video");
		IronSourceEvents.onRewardedVideoAdOpenedEvent?.Invoke ();
		IronSourceEvents.onRewardedVideoAdStartedEvent?.Invoke ();
		IronSourceEvents.onRewardedVideoAdEndedEvent?.Invoke ();
		IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke (new IronSourcePlacement ());
		videoReady = false;
		IronSourceEvents.onRewardedVideoAvailabilityChangedEvent?.Invoke (false);
		IronSourceEvents.onRewardedVideoAdClosedEvent?.Invoke ();
	}

	/// <summary>The host's call: an offer is completed, and with client-side callbacks its credits are raised.</summary>
	public void OfferCompleted (int credits) {
		if (!units.Contains (IronSourceAdUnits.OFFERWALL) || !IronSourceConfig.Instance.clientSideCallbacks)
			return;
		totalCredits += credits;
		IronSourceEvents.onOfferwallAdCreditedEvent?.Invoke (new Dictionary<string, object> { { "credits", credits }, { "totalCredits", totalCredits } });
	}
}
