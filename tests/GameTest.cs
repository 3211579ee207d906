using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in holds static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test from empty prefs with the example's scenes, and keeps what is printed.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		// As when the game starts; an earlier test may have left play frozen.
		Time.timeScale = 1;
		Console.SetOut (output);
		Program.add_scenes ();
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	/// <summary>
	/// Loads the scene in a frame of no length, so that its clock stands at 0.
	/// </summary>
	protected static void load_scene (int index) {
		SceneManager.LoadScene (index);
		Engine.run_frame (0);
	}

	/// <summary>
	/// Skips the first launch's seeding, as for a player who has played before.
	/// </summary>
	protected static void played_before () {
		PlayerPrefs.SetString ("onces", "false");
	}

	protected static void run (params string[] lines) {
		foreach (string line in lines) {
			Program.run (line);
		}
	}

	protected static T scene<T> () where T : MonoBehaviour {
		return (T)Program.components [typeof (T).Name];
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string printed () {
		string text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	protected static void call (object component, string method, params object[] args) {
		component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (component, args);
	}
}
