// The engine host's part: the two scenes built in code, with the objects and field values that their scene
// files would hold and blank placeholder art, and the title data handed to the backend's stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public const string TitleId = "4F2A1";
	// An asset: what the background scroller sets on it outlives the scene.
	public static Material background = new Material ();

	public static void Start (bool online) {
		Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		PlayFabClientAPI.Titles [TitleId] = JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "titledata.json")));
		Engine.Scenes [0] = Splash;
		Engine.Scenes [1] = Game;
		Application.LoadLevel (0);
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		var go = new GameObject (name);
		go.transform.parent = parent?.transform;
		return go.AddComponent<T> ();
	}

	static GameObject Panel (string name, bool active, GameObject parent = null) {
		var panel = Add<Canvas> (name, parent).gameObject;
		panel.SetActive (active);
		return panel;
	}

	static void Splash () {
		var data = Add<BmData> ("splash");
		data.AppId = "ca-app-pub-0000000000000000~0000000000";
		data.AdmobId = "ca-app-pub-0000000000000000/1111111111";
		data.RewardBasedVideo_Id = "ca-app-pub-0000000000000000/2222222222";
		data.UnityId = "1000000";
		data.IronSourceID = "5e3a7b9d";
		data.logo = Add<SpriteRenderer> ("logo").gameObject;
		data.moon = Add<SpriteRenderer> ("moon").gameObject;
		var splash = data.gameObject;
		splash.AddComponent<PlayFabManager> ().mPlayFabId = TitleId;
		var promotion = splash.AddComponent<GamePromotion> ();
		promotion.GamePromotion_obj = Panel ("promotion", false);
		promotion.MenuAd_img = Add<Image> ("menuAd", promotion.GamePromotion_obj);
		splash.AddComponent<LoadImageData> ();
		splash.AddComponent<MyToast> ().toastText = splash.AddComponent<Text> ();
	}

	static void Game () {
		var controller = Add<GameController> ("gameController");
		var ingame = Panel ("ingameGUI", true);
		var gameover = Panel ("gameoverGUI", false);
		controller.ingameGUI = ingame.GetComponent<Canvas> ();
		controller.gameoverGUI = gameover.GetComponent<Canvas> ();
		controller.PregameoverGUI = Panel ("pregameoverGUI", false).GetComponent<Canvas> ();
		controller.pauseGUI = Panel ("pauseGUI", false).GetComponent<Canvas> ();
		controller.Discountpop = Panel ("discountPopup", false);
		controller.scoreText = Add<Text> ("score", ingame);
		controller.missedSprite = new Image[5];
		for (int i = 0; i < controller.missedSprite.Length; i++)
			controller.missedSprite [i] = Add<Image> ("miss" + (i + 1), ingame);
		controller.newHighScoreText = Add<Text> ("newHighScore", gameover);
		controller.newHighScoreText.text = "New high score!";
		controller.newHighScoreText.gameObject.SetActive (false);
		controller.gameoverScoreText = Add<Text> ("gameoverScore", gameover);
		controller.gameoverHighscoreText = Add<Text> ("gameoverHighscore", gameover);
		controller.info_txt = Add<Text> ("info", gameover);
		controller.mg1_img = Add<Image> ("moreGame1", gameover);
		controller.mg2_img = Add<Image> ("moreGame2", gameover);
		controller.Ratebtn = Add<Image> ("rateButton", gameover).gameObject;
		controller.chars_visb = new[] { new Sprite { name = "mouse" }, new Sprite { name = "rabbit" } };
		controller.deadSound = new AudioClip { name = "dead" };

		var player = Add<Player> ("player");
		controller.mainchar = player.gameObject.AddComponent<SpriteRenderer> ();
		player.gameObject.AddComponent<Collider2D> ();
		var spawner = Add<CoinSpawner> ("coinSpawner");
		spawner.coin = new GameObject ("coin");
		spawner.coin.AddComponent<Collider2D> ();
		spawner.yPosition = 3;
		Add<BoundaryForDestroy> ("boundary").wrongSound = new AudioClip { name = "wrong" };
		var sound = Add<SoundManager> ("soundManager");
		sound.efxSource = sound.gameObject.AddComponent<AudioSource> ();
		Add<Resultmanager> ("resultManager").coinsText = Add<Text> ("coins", ingame);
		var scroller = Add<BackgroundScroller> ("background");
		scroller.gameObject.AddComponent<SpriteRenderer> ().sharedMaterial = background;
		scroller.scrollSpeed = 0.1f;
		var mouseFun = Add<MouseFun> ("mouseFun");
		mouseFun.leaderboardId = "leaderboard_high_score";
		mouseFun.achievementIds = new[] { "achievement_10", "achievement_20", "achievement_30", "achievement_50", "achievement_100" };
	}
}
