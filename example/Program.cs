// The start: plays the game from commands on standard input, one a line, and prints what the screen shows
// after each. The engine host's part and no more (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {
	public static void Main (string[] args) {
		Scenes.Start (!args.Contains ("--offline"));
		Console.WriteLine (Screen ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			Command (line);
			Console.WriteLine (Screen ());
		}
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "wait":
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "catch":
			CoinReaches<Player> ();
			break;
		case "miss":
			CoinReaches<BoundaryForDestroy> ();
			break;
		case "tap":
			var target = Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (c => c.GetType ().Name == words [1]);
			if (target != null)
				Engine.Call (target, words [2], words.Length > 3 ? int.Parse (words [3]) : Type.Missing);
			break;
		case "background":
		case "foreground":
			foreach (var go in Object.FindObjectsOfType<GameObject> ())
				go.SendMessage ("OnApplicationPause", words [0] == "background");
			break;
		case "credits":
			IronSource.Agent.OfferCompleted (int.Parse (words [1]));
			break;
		case "noad":
			MobileAds.HasAds &= words [1] != "admob";
			Advertisement.HasAds &= words [1] != "unityads";
			IronSource.HasAds &= words [1] != "ironsource";
			break;
		default:
			Console.WriteLine ("commands: wait SECONDS, catch, miss, tap TYPE METHOD [NUMBER], background, foreground, credits NUMBER, noad admob|unityads|ironsource");
			break;
		}
	}

	/// <summary>The coin in play: the newest copy of the coin prefab.</summary>
	public static Collider2D Coin () => Object.FindObjectsOfType<Collider2D> ().LastOrDefault (c => c.gameObject.name == "coin(Clone)");

	/// <summary>The current coin reaches the object with T, as the physics would report it.</summary>
	static void CoinReaches<T> () where T : Component {
		var coin = Coin ();
		var target = Object.FindObjectsOfType<T> ().FirstOrDefault ();
		if (coin != null && target != null)
			target.gameObject.SendMessage ("OnTriggerEnter2D", coin);
	}

	/// <summary>The scene, what the open panels show, and the saved coins and high score.</summary>
	public static string Screen () {
		var parts = new List<string> { "scene " + Application.loadedLevel };
		foreach (var go in Object.FindObjectsOfType<GameObject> ()) {
			var text = go.GetComponent<Text> ();
			var image = go.GetComponent<Image> ();
			if (text != null && text.text != "")
				parts.Add (go.name + " \"" + text.text + "\"");
			else if (image != null)
				parts.Add (go.name + (image.color == Color.red ? " red" : "") + (image.sprite != null ? " " + image.sprite.name : ""));
			else if (go.GetComponent<Canvas> () != null)
				parts.Add ("[" + go.name + "]");
		}
		parts.Add ("coins " + PlayerPrefs.GetInt (MouseFun.Tcoins) + ", high score " + PlayerPrefs.GetInt ("highscore"));
		return string.Join (" | ", parts);
	}
}
