/*
 * Runs one round: scoring, counting misses, a pre-game-over panel, then the game-over screen 5
 * seconds later. Game over saves the high score and the coin total, then picks between a special
 * offer and ads. The static counters survive PlayAgain's reload of scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class GameController : MonoBehaviour {

	public static int score = 0;
	public Text scoreText;
	public Text newHighScoreText;
	public Text gameoverScoreText;
	public Text gameoverHighscoreText;
	public Canvas gameoverGUI;
	public Canvas PregameoverGUI;
	public Canvas ingameGUI;
	public Canvas pauseGUI;
	public static GameController instance;

	public Sprite [] chars_visb;
	public SpriteRenderer mainchar;
	public static bool OnContinue;
	private int totalCoins;

	//for game over

	public static int missedCount;

	public UnityEngine.UI.Image[] missedSprite;

	public AudioClip deadSound;

	public static int AdsCount;
	public static int ComingTimesCount;

	public Image mg1_img;
	public Image mg2_img;
	public GameObject Ratebtn;
	public Text info_txt;
	public GameObject Discountpop;
	


	void Awake(){
		instance = this;
	}


	void Start () {
		// When OnContinue is set, the score from the previous round is kept.
		if (!OnContinue) {
			score = 0;
		}
		missedCount = 0;
		scoreText.text = score.ToString ();

		Debug.Log ("char to come " + PlayerPrefs.GetInt (MouseFun.selectedchar));

		// The stored character index must be within chars_visb's range.
		mainchar.sprite = chars_visb[PlayerPrefs.GetInt (MouseFun.selectedchar)];

		//start state game

		Debug.Log("start");
		MouseFun.GameState = "inplayState"; 


	}



	public void addScore(){
		score++;
		scoreText.text = score.ToString();
	}

	public void MakeMissed(){

		if (!Player.isDead) {
			// Only indices 0 to 4 are coloured, so missedSprite needs five entries. The fifth
			// miss, which makes missedCount 5, ends the round.
			if (missedCount <= 4) {
				missedSprite [missedCount].color = Color.red;
			}

			missedCount++;

			if (missedCount >= 5) {

				Player.isDead = true;
				SoundManager.instance.PlaySingle (deadSound);
				PreGameOver ();
				//end game here
			} 
		}

	}

	public void SpecialOffer()
	{
			if (PlayerPrefs.GetString ("unlockallpurchased") == "false") {
				Discountpop.SetActive (true);
			}

	}

	public void PreGameOver(){
		MouseFun.GameState = "failState";
		PregameoverGUI.gameObject.SetActive (true);
		// GameOver is invoked by string name after 5 seconds of scaled time.
		Invoke ("GameOver", 5);
	}

	public void GameOver(){
		Player.isDead = true;
		MouseFun.GameState = "failState";
		PregameoverGUI.gameObject.SetActive (false);
		CheckHighScore ();
		gameoverScoreText.text = score.ToString();
		gameoverHighscoreText.text = PlayerPrefs.GetInt ("highscore", 0).ToString ();
		gameoverGUI.gameObject.SetActive (true);
		ingameGUI.gameObject.SetActive (false);
		AdsCount++;
		ComingTimesCount++;

		//new keys

		if (BmData.needrate == "yes") {
			Ratebtn.SetActive (true);
		} else {
			Ratebtn.SetActive (false);
		}

		// The round's score is added to the saved coin total.
		totalCoins = score + PlayerPrefs.GetInt (MouseFun.Tcoins);
		PlayerPrefs.SetInt (MouseFun.Tcoins,totalCoins);


		if (BmData.mg1url != "no") {

			mg1_img.sprite = BmData.more1_Image;
			mg2_img.sprite = BmData.more2_Image;
					
		} else {
			mg1_img.gameObject.SetActive (false);
			mg2_img.gameObject.SetActive (false);

		}

		info_txt.text = BmData.infomsg;


		//this one for showing specailoffers
		if (ComingTimesCount == 3 || ComingTimesCount == 6) {
			Invoke ("SpecialOffer", 0.2f );
		} else {
			calladd ();
		}
	}



	public void PlayAgain()
	{
		Application.LoadLevel (1);
	}

	public void ClosDcnt()
	{
		Discountpop.SetActive(false);
	}


	void calladd(){

		// On every third game over the discount popup also opens while adsbuyed is "false".
		// CallMyAds then runs on BmData after AddDelay.
		if(AdsCount%3==0 && PlayerPrefs.GetString("adsbuyed")=="false"){
			Discountpop.SetActive(true);
		}

		BmData.mee.Invoke ("CallMyAds", BmData.AddDelay);
	}

	void callUnityadd(){

		if (PlayerPrefs.GetString ("adsbuyed") == "false") {
			MouseFun.mee.showads_unity ();
		}
	}



	public void CheckHighScore(){
		// Achievements are checked only on a new high score. Each threshold is tested on its own,
		// so a score of 55 unlocks 1 through 4.
		if (score > PlayerPrefs.GetInt ("highscore", 0)) {
			//is highscore
			PlayerPrefs.SetInt ("highscore", score);
			newHighScoreText.gameObject.SetActive(true);
			MouseFun.mee.PushScoretoleaderboard (score);

			//achievments
			if (score >= 10) {
				MouseFun.mee.UnlockAch (1);
			}
			if (score >= 20) {
				MouseFun.mee.UnlockAch (2);
			}
			if (score >= 30) {
				MouseFun.mee.UnlockAch (3);
			}
			if (score >= 50) {
				MouseFun.mee.UnlockAch (4);
			}
			if (score >= 100) {
				MouseFun.mee.UnlockAch (5);
			}

		}
	}

	public void Pause(){
		// A time scale of 0 also holds pending Invoke calls until Resume sets it back to 1.
		Time.timeScale = 0;
		pauseGUI.gameObject.SetActive (true);

	}

	public void Resume (){
		Time.timeScale = 1;
		pauseGUI.gameObject.SetActive (false);
	}


}
