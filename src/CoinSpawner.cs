/*
 * Creates coins on the vertical axis, alternating sides: the first at +yPosition, the next at
 * -yPosition, and so on.
 */
using UnityEngine;

public class CoinSpawner : MonoBehaviour {

	public GameObject coin;
	public float yPosition;
	private bool isTop;
	public static CoinSpawner instance;

	void Awake(){
		instance = this;
	}

	void Start(){
		SpawnCoin ();
	}


	public void SpawnCoin () {
		GameObject newCoin = Instantiate (coin) as GameObject;
		if (isTop) {
			newCoin.transform.position = new Vector2 (0, -yPosition);
		} else {
			newCoin.transform.position = new Vector2 (0, yPosition);
		}
		isTop = !isTop;

	
	}
}
