// Stand-in for the Unity engine's runtime services that the scripts call: PlayerPrefs, Input,
// Application, Debug, Random and RenderSettings. It is not the engine; Input.hold_key is the
// stand-in's own, for the starting example to press a key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	/// <summary>
	/// Ints and strings by key; a missing key reads 0 or "". Save writes them all to a file in the
	/// working directory, which is read back at first use.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "playerprefs.json";
		static Dictionary<string, object> values;

		static Dictionary<string, object> prefs {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (file)) {
						foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (file))) {
							values [pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32 () : pair.Value.GetString ();
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			return prefs.TryGetValue (key, out object value) && value is int number ? number : 0;
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static string GetString (string key) {
			return prefs.TryGetValue (key, out object value) && value is string text ? text : "";
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
		}

		public static void Save () {
			File.WriteAllText (file, JsonSerializer.Serialize (prefs));
		}

		public static void DeleteAll () {
			values = new Dictionary<string, object> ();
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		/// <summary>
		/// The stand-in's own: holds the key down until the end of the next frame.
		/// </summary>
		public static void hold_key (KeyCode key) {
			held.Add (key);
		}

		internal static void release_keys () {
			held.Clear ();
		}
	}

	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine ("Open URL: " + url);
		}

		public static void LoadLevel (int index) {
			Engine.load (index);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// From min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class RenderSettings {
		public static Material skybox;
	}
}
