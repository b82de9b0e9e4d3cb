// Stands in for Google's AdMob SDK, an ad service that is not rebuilt: only what AdsManagerBm calls. A load
// makes an ad ready when the network has one to give (the host's switch, MobileAds.HasAds); showing a
// ready ad raises its events and uses it up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public static class MobileAds {
		public static bool HasAds = true;

		public static void Initialize (string appId) => Debug.Log ("AdMob: initialized " + appId);
	}

	public enum Gender { Unknown, Male, Female }

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			public Builder AddTestDevice (string deviceId) => this;
			public Builder AddKeyword (string keyword) => this;
			public Builder SetGender (Gender gender) => this;
			public Builder SetBirthday (DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) => this;
			public Builder AddExtra (string key, string value) => this;
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class Reward : EventArgs {
	}

	public class NativeExpressAdView {
	}

	public class InterstitialAd {
		public EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = MobileAds.HasAds;
			if (loaded)
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			else
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public bool IsLoaded () => loaded;

		public void Show () {
			if (!loaded)
				return;
			Debug.Log ("AdMob: showing " + GetType ().Name);
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			Played ();
			loaded = false;
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}

		protected virtual void Played () {
		}

		public void Destroy () => loaded = false;
	}

	/// <summary>The one shared reward video: it loads and shows as an interstitial does, and rewards while it plays.</summary>
	public class RewardBasedVideoAd : InterstitialAd {
		public static RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public EventHandler<EventArgs> OnAdStarted;
		public EventHandler<Reward> OnAdRewarded;

		RewardBasedVideoAd () : base (null) {
		}

		public void LoadAd (AdRequest request, string adUnitId) => LoadAd (request);

		protected override void Played () {
			OnAdStarted?.Invoke (this, EventArgs.Empty);
			OnAdRewarded?.Invoke (this, new Reward ());
		}
	}
}
