// Stands in for the Unity engine, which is not rebuilt: its value types, logging, device storage, the game
// service behind Social, and the components the scripts hold. Sound and drawing are a device's: AudioSource
// only logs its clip, and renderers and UI only keep what is set on them.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine {
	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z) {
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public record struct Rect (float x, float y, float width, float height);

	public record struct Color (float r, float g, float b, float a) {
		public static Color red = new Color (1, 0, 0, 1);
		public static Color white = new Color (1, 1, 1, 1);
	}

	public static class Mathf {
		public static float Repeat (float t, float length) {
			return Math.Clamp (t - MathF.Floor (t / length) * length, 0, length);
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogWarning (object message) => Console.WriteLine ("Warning: " + message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier = Environment.MachineName;
	}

	/// <summary>The device's storage, in memory.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static bool HasKey (string key) => values.ContainsKey (key);
		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out var v) ? (int)v : defaultValue;
		public static void SetInt (string key, int value) => values [key] = value;
		public static string GetString (string key, string defaultValue = "") => values.TryGetValue (key, out var v) ? (string)v : defaultValue;
		public static void SetString (string key, string value) => values [key] = value;
	}

	/// <summary>The game service behind leaderboards and achievements: logs what is reported and answers success.</summary>
	public static class Social {
		public static void ReportScore (long score, string board, Action<bool> callback) {
			Debug.Log ("Social: score " + score + " on " + board);
			callback (true);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Debug.Log ("Social: achievement " + achievementID + " at " + progress);
			callback (true);
		}
	}

	public class Material {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 GetTextureOffset (string name) => offsets.GetValueOrDefault (name);
		public void SetTextureOffset (string name, Vector2 value) => offsets [name] = value;
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Texture2D : Object {
		public int width, height;
	}

	public class Sprite : Object {
		public Texture2D texture;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () => Debug.Log ("AudioSource plays " + clip.name);
	}

	public class Collider2D : Component {
	}

	public class Canvas : Component {
	}

	/// <summary>Reads a local file (relative to the program's folder), a file: URL or an http URL, and gives a PNG's bytes as a texture.</summary>
	public class WWW {
		public string error;
		public Texture2D texture;

		public WWW (string url) {
			try {
				byte[] bytes = url.StartsWith ("http") ? new HttpClient ().GetByteArrayAsync (url).Result
					: File.ReadAllBytes (Path.Combine (AppContext.BaseDirectory, url.StartsWith ("file:") ? new Uri (url).LocalPath : url));
				texture = new Texture2D { name = Path.GetFileName (url), width = BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (16)), height = BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (20)) };
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}
}
