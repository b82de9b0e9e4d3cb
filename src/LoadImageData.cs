using System.Collections;
using UnityEngine;

public class LoadImageData : MonoBehaviour {

	public static LoadImageData mee;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Fills BmData.MenuAd_Image itself: a static field can't be assigned through the parameter.
	/// </summary>
	public void LoadImageNow (string url, Sprite image) {
		StartCoroutine (LoadSprite (url, -1));
	}

	/// <summary>
	/// Index 0 fills BmData.more1_Image and 1 fills BmData.more2_Image.
	/// </summary>
	public void CmyImage (string url, int index) {
		StartCoroutine (LoadSprite (url, index));
	}

	IEnumerator LoadSprite (string url, int index) {
		WWW www = new WWW (url);
		yield return www;
		if (www.error != null) {
			Debug.Log ("image not loaded " + url + ": " + www.error);
			yield break;
		}
		Sprite sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0.5f, 0.5f));
		if (index == 0) {
			BmData.more1_Image = sprite;
		} else if (index == 1) {
			BmData.more2_Image = sprite;
		} else {
			BmData.MenuAd_Image = sprite;
		}
	}
}
