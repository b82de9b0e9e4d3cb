using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource efxSource;
	public static SoundManager instance;

	void Awake () {
		instance = this;
	}

	public void PlaySingle (AudioClip clip) {
		efxSource.clip = clip;
		efxSource.Play ();
	}
}
