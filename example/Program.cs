// The starting example: plays the Unity engine's part for the game's scripts. It registers what
// each scene holds with the engine stand-in, loads scene 0, then runs one command a line from
// standard input. It holds no game logic: the scripts and AdsManager do all the game's work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {
	const float frame_length = 0.02f;

	/// <summary>
	/// The scene's components by their type's name, as the commands name them.
	/// </summary>
	public static readonly Dictionary<string, MonoBehaviour> components = new Dictionary<string, MonoBehaviour> ();
	static Collider bus;

	public static void Main () {
		add_scenes ();
		SceneManager.LoadScene (0);
		Engine.run_frame (frame_length);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			run (line);
		}
		// The engine saves the prefs when the game quits.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Registers what each scene file would hold.
	/// </summary>
	public static void add_scenes () {
		Engine.add_scene (0, () => {
			components.Clear ();
			add<load> ();
		});
		Engine.add_scene (1, () => {
			components.Clear ();
			add<menu_manager> ();
			add<Level_manager> ();
		});
		Engine.add_scene (2, () => {
			components.Clear ();
			add<Intializer> ();
			add<my_ai> ();
			add<Complete_Dectector> ();
			add<Fall_Detector> ();
			GameObject driver = new GameObject ("bus");
			driver.tag = "Driver";
			bus = driver.AddComponent<Collider> ();
		});
	}

	static void add<T> () where T : MonoBehaviour {
		T component = new GameObject (typeof (T).Name).AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			object value = field.FieldType.IsArray ? make_array (field.FieldType.GetElementType (), field.Name) : make (field.FieldType, field.Name);
			if (value != null) {
				field.SetValue (component, value);
			}
		}
		components [typeof (T).Name] = component;
	}

	/// <summary>
	/// 21 elements, since the scripts index up to 20.
	/// </summary>
	static Array make_array (Type type, string name) {
		Array items = Array.CreateInstance (type, 21);
		for (int i = 0; i < items.Length; i++) {
			items.SetValue (make (type, name + "[" + i + "]"), i);
		}
		return items;
	}

	/// <summary>
	/// What the inspector would hold for a field: a GameObject starts inactive, a component stands
	/// on a new active object, an asset is a new one; other fields keep their value.
	/// </summary>
	static object make (Type type, string name) {
		if (type == typeof (GameObject)) {
			GameObject go = new GameObject (name);
			go.SetActive (false);
			return go;
		}
		if (type == typeof (Transform)) {
			return new GameObject (name).transform;
		}
		if (typeof (Component).IsAssignableFrom (type)) {
			return new GameObject (name).AddComponent (type);
		}
		if (typeof (UnityEngine.Object).IsAssignableFrom (type)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	/// <summary>
	/// Runs one command; a line that it cannot run prints one error line.
	/// </summary>
	public static void run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		try {
			switch (words [0]) {
			case "click":
				click (words [1], words.Length > 2 ? words [2] : null);
				break;
			case "key":
				Input.hold_key (Enum.Parse<KeyCode> (words [1]));
				Engine.run_frame (frame_length);
				break;
			case "enter":
				find (words [1]).gameObject.SendMessage ("OnTriggerEnter", bus);
				break;
			case "exit":
				find (words [1]).gameObject.SendMessage ("OnTriggerExit", bus);
				break;
			case "wait":
				wait (float.Parse (words [1], CultureInfo.InvariantCulture));
				break;
			case "show":
				show ();
				break;
			default:
				throw new ArgumentException ("unknown command " + words [0]);
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
	}

	static MonoBehaviour find (string name) {
		if (!components.ContainsKey (name)) {
			throw new ArgumentException ("no " + name + " in scene " + Engine.scene_index);
		}
		return components [name];
	}

	/// <summary>
	/// A button press: calls the component's public method, with its int or string argument.
	/// </summary>
	static void click (string target, string argument) {
		string[] parts = target.Split ('.');
		MonoBehaviour component = find (parts [0]);
		MethodInfo method = component.GetType ().GetMethod (parts.Length > 1 ? parts [1] : "");
		if (method == null) {
			throw new ArgumentException ("no method " + target);
		}
		object[] args = method.GetParameters ().Select (p => Convert.ChangeType (argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
		method.Invoke (component, args);
	}

	static void wait (float seconds) {
		for (int i = 0; i < Math.Round (seconds / frame_length); i++) {
			Engine.run_frame (frame_length);
		}
	}

	/// <summary>
	/// Prints the scene, time scale and volume, then each active object with what it shows.
	/// </summary>
	static void show () {
		Console.WriteLine ("scene " + Engine.scene_index + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		foreach (GameObject go in Engine.scene_objects) {
			if (!go.activeInHierarchy) {
				continue;
			}
			string line = go.name;
			Text text = go.GetComponent<Text> ();
			if (text != null) {
				line += " \"" + text.text + "\"";
			}
			Button button = go.GetComponent<Button> ();
			if (button != null) {
				line += button.interactable ? " on" : " off";
			}
			Image image = button != null ? button.image : go.GetComponent<Image> ();
			if (image != null) {
				line += ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
			}
			AudioSource audio = go.GetComponent<AudioSource> ();
			if (audio != null) {
				line += audio.isPlaying ? " playing" : " stopped";
			}
			Console.WriteLine (line);
		}
	}
}
