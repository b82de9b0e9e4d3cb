using UnityEngine;
using UnityEngine.UI;

public class MyToast : MonoBehaviour {

	public Text toastText;
	public static MyToast mee;

	void Awake () {
		mee = this;
	}

	public void MyShowToastMethod (string text) {
		toastText.text = text;
		Invoke ("HideToast", 2);
	}

	void HideToast () {
		toastText.text = string.Empty;
	}
}
