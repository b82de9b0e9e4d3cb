using UnityEngine;

/// <summary>
/// The game scene's manager: PlayerPrefs keys, game state, leaderboard and achievements.
/// </summary>
public class MouseFun : AdsManagerBm {

	public static string selectedchar = "selectedchar";
	public static string Tcoins = "Tcoins";
	public static string GameState;
	public static MouseFun mee;

	public string leaderboardId;
	public string[] achievementIds;

	void Awake () {
		mee = this;
		// No purchase is made here: the flags GameController reads start as "false".
		if (!PlayerPrefs.HasKey ("adsbuyed")) {
			PlayerPrefs.SetString ("adsbuyed", "false");
		}
		if (!PlayerPrefs.HasKey ("unlockallpurchased")) {
			PlayerPrefs.SetString ("unlockallpurchased", "false");
		}
	}

	public void PushScoretoleaderboard (int score) {
		Social.ReportScore (score, leaderboardId, success => Debug.Log ("leaderboard " + success));
	}

	/// <summary>
	/// Achievement n is achievementIds [n - 1].
	/// </summary>
	public void UnlockAch (int n) {
		Social.ReportProgress (achievementIds [n - 1], 100.0, success => Debug.Log ("achievement " + n + " " + success));
	}
}
