using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the program as the example does, on a fresh device, and plays the example's commands.</summary>
static class Play {
	public static StringWriter Log;

	static Dictionary<FieldInfo, object> first;

	public static void Start (bool online = true) {
		first ??= new[] { typeof (BmData), typeof (Scenes) }.SelectMany (t => t.Assembly.GetTypes ()).Where (t => !t.Name.Contains ('<'))
			.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (f => !f.IsLiteral).ToDictionary (f => f, f => f.GetValue (null));
		// Every static back to its first value; a first object, as a list or an ad SDK, is made anew.
		foreach (var (field, value) in first)
			field.SetValue (null, value == null || value is string || value is ValueType ? value : Activator.CreateInstance (value.GetType (), true));
		Console.SetOut (Log = new StringWriter ());
		Scenes.Start (online);
	}

	/// <summary>Scene 1: online through the splash and its menu ad, offline through the splash's second load.</summary>
	public static GameController Game (bool online = false) {
		Start (online);
		Do (online ? new[] { "wait 6.1", "tap GamePromotion CloseMenuAd", "wait 0.1" } : new[] { "wait 1.1" });
		return GameController.instance;
	}

	public static void Do (params string[] commands) {
		foreach (var command in commands)
			Program.Command (command);
	}

	public static void GameOver (params string[] moves) {
		Do (moves);
		Do ("miss", "miss", "miss", "miss", "miss", "wait 5.3");
	}

	public static int Count (string text) => Log.ToString ().Split (text).Length - 1;
	public static int Coins => PlayerPrefs.GetInt (MouseFun.Tcoins);
	public static bool Shown (Component c) => c.gameObject.activeInHierarchy;
}
