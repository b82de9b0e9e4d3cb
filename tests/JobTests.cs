/*
 * Plays the game through the Play helpers and checks what it shows, logs and stores at set
 * moments. Each test begins with Play.Start or Play.Game, which put every static back and send
 * console output into Play.Log, so lines from Debug.Log, Social and AudioSource can be counted
 * with Play.Count. Waits add up within a test: "wait 0.9" then "wait 1.7" reads the state 2.6 s
 * in. Paired waits bracket a timed event: the earlier read expects nothing and the later one
 * expects the event once.
 */
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using PlayFab;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>One test a job of the game, played as the example plays it.</summary>
public class JobTests {
	[Fact]
	public void SplashOnlineScalesInThenStartsTheAdsAndTheMenuAd () {
		Play.Start ();
		Play.Do ("wait 0.9");
		// At 0.9 s the logo still has the scale ScaleFrom gave it. By 2.6 s the tween has brought
		// the logo and the moon back to full size, and AdMob has started once.
		Assert.Equal (0, BmData.mee.logo.transform.localScale.x);
		Assert.Equal (0, Play.Count ("AdMob: initialized"));
		Play.Do ("wait 1.7");
		Assert.Equal (1, Play.Count ("AdMob: initialized"));
		Assert.Equal (new Vector3 (1, 1, 1), BmData.mee.logo.transform.localScale);
		Assert.Equal (new Vector3 (1, 1, 1), BmData.mee.moon.transform.localScale);
		// The waits total 5.9 s and then 6.1 s, so the menu ad appears between them. This is why
		// Play.Game waits 6.1 s when online.
		Play.Do ("wait 3.3");
		Assert.False (GamePromotion.mee.GamePromotion_obj.activeSelf);
		Play.Do ("wait 0.2");
		Assert.True (GamePromotion.mee.GamePromotion_obj.activeSelf);
	}

	[Fact]
	public void SplashOfflineLoadsTheGameAfterASecondWithoutAds () {
		Play.Start (false);
		Play.Do ("wait 0.9");
		// The scene changes between 0.9 and 1.1 s, which shows as GameController.instance becoming
		// a new object. Play.Game waits 1.1 s offline for this reason.
		var first = GameController.instance;
		Play.Do ("wait 0.2");
		Assert.NotSame (first, GameController.instance);
		// At 7.1 s in all, nothing has logged "initialized": offline, no ad network starts.
		Play.Do ("wait 6");
		Assert.Equal (0, Play.Count ("initialized"));
	}

	[Fact]
	public void LoginSetsEveryTitleDataKeyAndLoadsTheImages () {
		Play.Start ();
		Play.Do ("wait 0.6");
		// The login's success line is logged once by 0.6 s. Every title data value is then checked
		// in one joined string, with AddDelay formatted invariantly so the expected "1.5" holds in
		// any culture.
		Assert.Equal (1, Play.Count ("successful API call! 0000000000000001"));
		Assert.Equal ("yes yes market://details?id=com.example.moregame images/menuad.png com.example.moregame com.example.gameone com.example.gametwo 1.5 2 no yes New characters every week yes yes com.example.giftgame Gift Game",
			string.Join (" ", BmData.NeedMenuAd, BmData.needExternalAd, BmData.MenuAdUrl, BmData.MenuAdImage, BmData.GameToDownload, BmData.mg1url, BmData.mg2url,
				BmData.AddDelay.ToString (CultureInfo.InvariantCulture), BmData.AddBDelay, BmData.NeedWelcomeOffer, BmData.needrate, BmData.infomsg, BmData.showads, BmData.insale,
				AppChecker.GiftGamePackage, AppChecker.GiftGameName));
		// The images arrive one step after the login, by 0.7 s.
		Play.Do ("wait 0.1");
		Assert.Equal ("menuad.png more1.png more2.png", string.Join (" ", BmData.MenuAd_Image.name, BmData.more1_Image.name, BmData.more2_Image.name));
	}

	[Fact]
	public void UnknownTitleFailsTheLoginAndGoesOffline () {
		Play.Start ();
		// The id is changed after Start but before any wait, so the login attempted by 0.6 s uses
		// it.
		Object.FindObjectsOfType<PlayFabManager> () [0].mPlayFabId = "NOTATITLE";
		Play.Do ("wait 0.6");
		Assert.False (PlayFabManager.IsNet);
		Assert.False (GamePromotion.mee.GamePromotion_obj.activeSelf);
		// A failed login leaves the game offline, skips the menu ad, loads level 1 and shows the
		// error as a toast.
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("error Invalid title id NOTATITLE", MyToast.mee.toastText.text);
	}

	[Fact]
	public void MenuAdShowsTheDownloadedImageAndClosesIntoTheGame () {
		Play.Start ();
		Play.Do ("wait 6.1");
		// At 6.1 s the menu ad is up, and its sprite is the same object the login downloaded.
		Assert.Same (BmData.MenuAd_Image, GamePromotion.mee.MenuAd_img.sprite);
		Play.Do ("tap GamePromotion CloseMenuAd");
		Assert.Equal (1, Application.loadedLevel);

		// A second Start in the same test resets the statics again. The title data is changed
		// before any wait, so the value "no_none" leads straight to level 1 without the ad.
		Play.Start ();
		PlayFabClientAPI.Titles [Scenes.TitleId] ["showexternalad"] = "no_none";
		Play.Do ("wait 6.1");
		Assert.False (GamePromotion.mee.GamePromotion_obj.activeSelf);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void AdNetworksStartWithTheirAdsLoaded () {
		Play.Start ();
		Play.Do ("wait 1.1");
		// By 1.1 s every network has started with its ads loaded, and the offerwall close handler
		// is attached.
		Assert.True (AdsManagerBm.AdmobAdReady && RewardBasedVideoAd.Instance.IsLoaded () && Advertisement.isInitialized);
		Assert.True (IronSource.Agent.isInterstitialReady () && IronSource.Agent.isRewardedVideoAvailable ());
		Assert.NotNull (IronSourceEvents.onOfferwallClosedEvent);
	}

	[Fact]
	public void GameOverShowsTheInterstitial () {
		// Play.GameOver ends with a 5.3 s wait. The interstitial then shows between a further 1.1
		// and 1.3 s.
		Play.Game (true);
		Play.GameOver ();
		Play.Do ("wait 1.1");
		Assert.Equal (0, Play.Count ("AdMob: showing InterstitialAd"));
		Play.Do ("wait 0.2");
		Assert.Equal (1, Play.Count ("AdMob: showing InterstitialAd"));
	}

	[Fact]
	public void IronSourceRewardVideoAddsItsCoins () {
		Play.Game (true);
		// The tap's last word, 40, is the reward; it is added to the stored coins and shown.
		Play.Do ("tap BmData ShowIronSourceRewardVideo 40");
		Assert.Equal (1, Play.Count ("ironSource: showing rewarded video"));
		Assert.Equal (40, Play.Coins);
		Assert.Equal ("40", Resultmanager.mee.coinsText.text);
	}

	[Fact]
	public void PlainVideoAdInitializesFirstThenShows () {
		Play.Game ();
		// The first tap only initializes Unity Ads and shows nothing; the second tap shows the
		// video.
		Play.Do ("tap MouseFun showads_unity");
		Assert.True (Advertisement.isInitialized);
		Assert.Equal (0, Play.Count ("Unity Ads: showing"));
		Play.Do ("tap MouseFun showads_unity");
		Assert.Equal (1, Play.Count ("Unity Ads: showing video"));
	}

	[Fact]
	public void OfferwallCreditsAddToTheCoins () {
		Play.Game (true);
		// An offerwall credit of 30 adds straight to the coins and raises a toast.
		Play.Do ("credits 30");
		Assert.Equal (30, Play.Coins);
		Assert.Equal ("credited ", MyToast.mee.toastText.text);
	}

	[Fact]
	public void AppPauseIsPassedOnToIronSource () {
		Play.Start ();
		// The "background" command's pause is passed on to ironSource, as its log line shows.
		Play.Do ("wait 0.1", "background");
		Assert.Equal (1, Play.Count ("ironSource: application paused True"));
	}

	[Fact]
	public void RoundStartsWithTheChosenCharacterAndACoinAbove () {
		Play.Start (false);
		// The character is stored before the scene loads at about 1 s, so the round uses character
		// 1, whose sprite is named rabbit.
		PlayerPrefs.SetInt (MouseFun.selectedchar, 1);
		Play.Do ("wait 1.1");
		var game = GameController.instance;
		Assert.Equal ("0", game.scoreText.text);
		Assert.Equal (0, GameController.missedCount);
		Assert.Equal ("rabbit", game.mainchar.sprite.name);
		Assert.Equal ("inplayState", MouseFun.GameState);
		// The first coin starts above, at y 3.
		Assert.Equal (3, Coin ().position.y);
	}

	[Fact]
	public void CatchScoresAndBringsTheNextCoinOnTheOtherSide () {
		var game = Play.Game ();
		// Each catch scores and moves the next coin to the other side: 3, then -3, then 3 again.
		// Only one coin exists at a time.
		Play.Do ("catch");
		Assert.Equal ("1", game.scoreText.text);
		Assert.Equal (-3, Coin ().position.y);
		Play.Do ("catch");
		Assert.Equal (3, Coin ().position.y);
		Assert.Single (Object.FindObjectsOfType<Collider2D> (), c => c.gameObject.name == "coin(Clone)");
	}

	[Fact]
	public void MissesTurnIconsRedAndTheFifthEndsTheRound () {
		var game = Play.Game ();
		Play.Do ("miss");
		// Icons turn red in the order of the misses. The first miss also plays the wrong sound
		// and, like a catch, puts the next coin at -3.
		Assert.Equal (Color.red, game.missedSprite [0].color);
		Assert.Equal (Color.white, game.missedSprite [1].color);
		Assert.Equal (1, Play.Count ("plays wrong"));
		Assert.Equal (-3, Coin ().position.y);
		Play.Do ("miss", "miss", "miss");
		// Four misses leave the round going. The fifth shows the pre-game-over screen, plays the
		// dead sound and removes the coin, so Coin() gives null.
		Assert.False (Play.Shown (game.PregameoverGUI));
		Play.Do ("miss");
		Assert.True (Play.Shown (game.PregameoverGUI));
		Assert.Equal (1, Play.Count ("plays dead"));
		Assert.Null (Coin ());
	}

	[Fact]
	public void GameOverKeepsTheHighScoreAndAddsTheCoins () {
		var game = Play.Game (true);
		// The stored coins start at 40 and end at 52 after 12 catches, so the round's score is
		// added to the coins.
		PlayerPrefs.SetInt (MouseFun.Tcoins, 40);
		Play.GameOver (Enumerable.Repeat ("catch", 12).ToArray ());
		Assert.True (Play.Shown (game.gameoverGUI) && Play.Shown (game.newHighScoreText) && game.Ratebtn.activeSelf);
		Assert.False (Play.Shown (game.ingameGUI));
		// 12 beats the fresh device's high score, so it is stored, reported once to the
		// leaderboard, and achievement_10 is reported at 100.
		Assert.Equal ("12 12 12", string.Join (" ", game.gameoverScoreText.text, game.gameoverHighscoreText.text, PlayerPrefs.GetInt ("highscore")));
		Assert.Equal (52, Play.Coins);
		Assert.Equal (1, Play.Count ("Social: score 12 on leaderboard_high_score"));
		Assert.Equal (1, Play.Count ("Social: achievement achievement_10 at 100"));
		Assert.Same (BmData.more2_Image, game.mg2_img.sprite);
		Assert.Equal ("New characters every week", game.info_txt.text);
	}

	[Fact]
	public void PlayAgainStartsANewRound () {
		var first = Play.Game ();
		Play.GameOver ("catch");
		// 0.1 s after the tap, a fresh GameController is running with the score back at 0.
		Play.Do ("tap GameController PlayAgain", "wait 0.1");
		Assert.NotSame (first, GameController.instance);
		Assert.Equal ("0", GameController.instance.scoreText.text);
		Assert.False (Play.Shown (GameController.instance.gameoverGUI));
	}

	[Fact]
	public void PauseHoldsTheGameOverUntilResume () {
		var game = Play.Game ();
		// While paused, even 10 s after the fifth miss brings no game-over screen. After Resume,
		// 5.1 s is enough.
		Play.Do ("miss", "miss", "miss", "miss", "miss", "tap GameController Pause", "wait 10");
		Assert.True (Play.Shown (game.pauseGUI));
		Assert.False (Play.Shown (game.gameoverGUI));
		Play.Do ("tap GameController Resume", "wait 5.1");
		Assert.False (Play.Shown (game.pauseGUI));
		Assert.True (Play.Shown (game.gameoverGUI));
	}

	[Fact]
	public void ThirdGameOverShowsTheSpecialOfferThatCloses () {
		Play.Game ();
		// Each loop plays a full round. The offer shows only after the third game over, and its
		// close button hides it.
		for (int round = 1; round <= 3; round++) {
			Play.GameOver ();
			Assert.Equal (round == 3, GameController.instance.Discountpop.activeSelf);
			Play.Do ("tap GameController PlayAgain", "wait 0.1");
		}
		Play.Do ("tap GameController ClosDcnt");
		Assert.False (GameController.instance.Discountpop.activeSelf);
	}

	[Fact]
	public void BackgroundWrapsAndPutsTheSavedOffsetBack () {
		Play.Start (false);
		// After 10.5 s, x has scrolled at 0.1 per second of Time.time and wrapped, while y keeps
		// 0.5. For example, 10.5 s gives 1.05, and Repeat leaves 0.05.
		Scenes.background.SetTextureOffset ("_MainTex", new Vector2 (0.25f, 0.5f));
		Play.Do ("wait 10.5");
		Assert.Equal (new Vector2 (Mathf.Repeat (Time.time * 0.1f, 1), 0.5f), Scenes.background.GetTextureOffset ("_MainTex"));
		// Checks that exactly one wrap took place, so Repeat really subtracted a whole length.
		Assert.InRange (Time.time * 0.1f, 1, 2);
		// Leaving through PlayAgain puts the saved offset back.
		Play.Do ("tap GameController PlayAgain");
		Assert.Equal (new Vector2 (0.25f, 0.5f), Scenes.background.GetTextureOffset ("_MainTex"));
	}

	[Fact]
	public void ToastShowsForAShortTime () {
		Play.Start ();
		MyToast.mee.MyShowToastMethod ("hello");
		Assert.Equal ("hello", MyToast.mee.toastText.text);
		// The toast text is cleared within 2.1 s.
		Play.Do ("wait 2.1");
		Assert.Equal ("", MyToast.mee.toastText.text);
	}

	/// <summary>
	/// Null when no coin is in play, as after the fifth miss.
	/// </summary>
	static Transform Coin () => Program.Coin ()?.transform;
}
