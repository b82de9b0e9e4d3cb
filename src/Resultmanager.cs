using UnityEngine;
using UnityEngine.UI;

public class Resultmanager : MonoBehaviour {

	public Text coinsText;
	public static Resultmanager mee;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Adds a reward to the saved coins, the same total that GameOver adds the score to.
	/// </summary>
	public void VideoSucess (int coins) {
		int total = PlayerPrefs.GetInt (MouseFun.Tcoins) + coins;
		PlayerPrefs.SetInt (MouseFun.Tcoins, total);
		coinsText.text = total.ToString ();
	}
}
