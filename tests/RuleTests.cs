/*
 * Checks single rules that the jobs rest on: ad order and fallbacks, reading title data,
 * achievement and coin rules, and score carry-over. Tests set statics directly between Play's
 * steps; Play.Start resets all of them, so each setting is made after Start.
 */
using System.Globalization;
using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests {
	[Fact]
	public void CallMyAdsNeedsTheSaleThenGoesAdMobAdMobIronSourceWithOneReload () {
		Play.Game (true);
		BmData.showads = "no";
		BmData.mee.CallMyAds ();
		// With showads "no", a call shows nothing.
		Assert.Equal (0, Play.Count ("showing"));
		BmData.showads = "yes";
		string[] shown = { "AdMob: showing InterstitialAd", "AdMob: showing InterstitialAd", "ironSource: showing interstitial" };
		// Three calls show AdMob, AdMob, then ironSource. Each check reads the latest log line
		// containing "showing", and by the end HandleInterstitialLoaded has logged three times.
		for (int call = 0; call < 3; call++) {
			BmData.mee.CallMyAds ();
			Assert.EndsWith (shown [call], Play.Log.ToString ().Split ('\n').Last (l => l.Contains ("showing")).Trim ());
			Play.Do ("wait 1.6");
		}
		Assert.Equal (3, Play.Count ("HandleInterstitialLoaded"));
	}

	[Fact]
	public void RewardFallsFromIronSourceToAdMobToUnityAdsWhichPaysOnlyWhenFinished () {
		Play.Start ();
		// This must be set after Start and before the waits that start the networks, so
		// Play.Game's online opening is written out here instead.
		IronSource.HasAds = false;
		Play.Do ("wait 6.1", "tap GamePromotion CloseMenuAd", "wait 0.1", "tap BmData ShowIronSourceRewardVideo 75");
		Assert.Equal (75, Play.Coins);
		Assert.Equal (1, Play.Count ("AdMob: showing RewardBasedVideoAd"));
		// With ironSource empty, the first reward comes from AdMob and the next from Unity Ads. A
		// skipped or failed Unity Ads video adds nothing, leaving 95.
		Play.Do ("tap BmData ShowIronSourceRewardVideo 20");
		Assert.Equal (95, Play.Coins);
		Assert.Equal (1, Play.Count ("Unity Ads: showing rewardedVideo"));
		Advertisement.Result = ShowResult.Skipped;
		Play.Do ("tap BmData ShowRewardBasedVideo 20");
		Assert.Equal ("skiped", MyToast.mee.toastText.text);
		Advertisement.Result = ShowResult.Failed;
		Play.Do ("tap BmData showadreward 20");
		Assert.Equal (95, Play.Coins);
	}

	[Fact]
	public void AbsentTitleDataKeysKeepEarlierValuesAndDelaysReadAlikeInAnyCulture () {
		Play.Start ();
		// With infomsg absent, the earlier value stays. Under de-DE, whose decimal mark is a
		// comma, AddDelay still reads 1.5. The culture is reset before the asserts.
		PlayFabClientAPI.Titles [Scenes.TitleId].Remove ("infomsg");
		BmData.infomsg = "earlier";
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
		Play.Do ("wait 0.6");
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal ("earlier", BmData.infomsg);
		Assert.Equal (1.5f, BmData.AddDelay);
	}

	[Fact]
	public void AchievementsUnlockByScoreOnANewHighScoreOnly () {
		// 25 catches report two achievements, one of them achievement_20. A later round of 20 is
		// no new high score, so there is no second score report and no high-score text, yet its
		// coins still add: 25 + 20 = 45.
		Play.Game ();
		Play.GameOver (Enumerable.Repeat ("catch", 25).ToArray ());
		Assert.Equal (2, Play.Count ("Social: achievement"));
		Assert.Equal (1, Play.Count ("achievement_20 at"));
		Play.Do ("tap GameController PlayAgain", "wait 0.1");
		Play.GameOver (Enumerable.Repeat ("catch", 20).ToArray ());
		Assert.Equal (1, Play.Count ("Social: score"));
		Assert.False (Play.Shown (GameController.instance.newHighScoreText));
		Assert.Equal (45, Play.Coins);
	}

	[Fact]
	public void ScoreCarriesOverOnlyWithOnContinue () {
		Play.Game ();
		Play.Do ("catch", "catch");
		// With OnContinue set, the two catches carry over into the new round's score instead of
		// resetting to 0.
		GameController.OnContinue = true;
		Play.Do ("tap GameController PlayAgain", "wait 0.1");
		Assert.Equal ("2", GameController.instance.scoreText.text);
	}
}
