using UnityEngine;

public class BoundaryForDestroy : MonoBehaviour {

	public AudioClip wrongSound;

	void OnTriggerExit2D(Collider2D coll){
		Destroy (coll.gameObject);
	}

	/// <summary>
	/// Every collider that enters is destroyed and counted as a miss.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		Destroy (coll.gameObject);
		SoundManager.instance.PlaySingle (wrongSound);
		GameController.instance.MakeMissed ();
	}
}
