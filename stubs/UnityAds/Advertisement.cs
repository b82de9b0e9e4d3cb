// Stands in for the Unity Ads SDK, an ad service that is not rebuilt: only what AdsManagerBm calls. The
// host's switches: whether the network has an ad to give, and which result a shown ad answers.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool HasAds = true;
		public static ShowResult Result = ShowResult.Finished;
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId) {
			isInitialized = true;
			Debug.Log ("Unity Ads: initialized " + gameId);
		}

		public static bool IsReady (string placementId = null) => isInitialized && HasAds;

		public static void Show (string placementId = null, ShowOptions options = null) {
			if (!IsReady (placementId))
				return;
			Debug.Log ("Unity Ads: showing " + (placementId ?? "video"));
			options?.resultCallback?.Invoke (Result);
		}
	}
}
