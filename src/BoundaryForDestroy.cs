using UnityEngine;

public class BoundaryForDestroy : MonoBehaviour {

	public AudioClip wrongSound;

	void OnTriggerExit2D(Collider2D coll){
		Destroy (coll.gameObject);
	}

	/// <summary>
	/// Every collider that enters is destroyed and counted as a miss, and the next coin comes while the round goes on.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		Destroy (coll.gameObject);
		SoundManager.instance.PlaySingle (wrongSound);
		GameController.instance.MakeMissed ();
		if (!Player.isDead) {
			CoinSpawner.instance.SpawnCoin ();
		}
	}
}
