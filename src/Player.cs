using UnityEngine;

public class Player : MonoBehaviour {

	public static bool isDead;

	void Start () {
		isDead = false;
	}

	/// <summary>
	/// A coin that reaches the player while alive is caught: it scores, and the next coin comes.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll) {
		if (!isDead) {
			Destroy (coll.gameObject);
			GameController.instance.addScore ();
			CoinSpawner.instance.SpawnCoin ();
		}
	}
}
