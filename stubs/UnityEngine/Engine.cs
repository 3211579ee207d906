// Stand-in for the Unity engine's player loop: MonoBehaviour with its coroutines, Time, and the
// loading of scenes. It is not the engine. The class Engine is the stand-in's own: the starting
// example registers each scene's builder with it and runs the frames, as Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>
		/// Runs the body up to its first yield at once; the engine resumes it from then on.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine (routine);
			if (coroutine.step ()) {
				Engine.coroutines.Add (coroutine);
			}
			return coroutine;
		}
	}

	public class YieldInstruction { }

	/// <summary>
	/// Waits that many seconds of scaled time.
	/// </summary>
	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Waits one frame, as yielding null does.
	/// </summary>
	public class WaitForEndOfFrame : YieldInstruction { }

	public class Coroutine : YieldInstruction {
		readonly IEnumerator routine;
		long resume_at;
		int yielded_frame;

		internal Coroutine (IEnumerator routine) {
			this.routine = routine;
		}

		/// <summary>
		/// Runs the body to its next yield and notes when to go on; false once the body has ended.
		/// </summary>
		internal bool step () {
			if (!routine.MoveNext ()) {
				return false;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resume_at = Engine.time + (wait == null ? 0 : Engine.microseconds (wait.seconds));
			yielded_frame = Engine.frame;
			return true;
		}

		internal bool due () {
			return Engine.frame > yielded_frame && Engine.time >= resume_at;
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float timeSinceLevelLoad { get { return Engine.time / 1e6f; } }
	}

	/// <summary>
	/// The stand-in's own: scenes by build index, and the frames that run them. Time is kept in
	/// whole microseconds, so that waits end on the frame that reaches them.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static int pending_scene = -1;
		internal static long time;
		internal static int frame;

		/// <summary>
		/// The build index of the scene being played, -1 before the first.
		/// </summary>
		public static int scene_index { get; private set; } = -1;

		/// <summary>
		/// The objects of the scene being played, in the order they were made.
		/// </summary>
		public static IReadOnlyList<GameObject> scene_objects { get { return objects; } }

		/// <summary>
		/// Registers what makes the objects of scene index, as the scene file would hold them.
		/// </summary>
		public static void add_scene (int index, Action build) {
			builders [index] = build;
		}

		internal static long microseconds (float seconds) {
			return (long)Math.Round (seconds * 1e6);
		}

		internal static void load (int index) {
			pending_scene = index;
		}

		/// <summary>
		/// Runs one frame of that many seconds: Start on each behaviour that has not started, Update
		/// on all, then the coroutines whose wait is over. A scene asked for between frames is loaded
		/// before the frame, one asked for during it at its end.
		/// </summary>
		public static void run_frame (float seconds) {
			load_pending_scene ();
			frame++;
			time += microseconds (seconds * Time.timeScale);
			start_behaviours ();
			foreach (MonoBehaviour behaviour in active_behaviours ()) {
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
					call (behaviour, "Update");
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (coroutine.due () && !coroutine.step ()) {
					coroutines.Remove (coroutine);
				}
			}
			Input.release_keys ();
			load_pending_scene ();
		}

		/// <summary>
		/// The old scene's objects go with their coroutines, the clock restarts at 0, and the new
		/// scene's behaviours start.
		/// </summary>
		static void load_pending_scene () {
			if (pending_scene < 0) {
				return;
			}
			objects.Clear ();
			coroutines.Clear ();
			time = 0;
			scene_index = pending_scene;
			pending_scene = -1;
			builders [scene_index] ();
			start_behaviours ();
		}

		static void start_behaviours () {
			foreach (MonoBehaviour behaviour in active_behaviours ()) {
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					call (behaviour, "Start");
				}
			}
		}

		static List<MonoBehaviour> active_behaviours () {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ()) {
				if (go.activeInHierarchy) {
					foreach (Component component in go.components) {
						if (component is MonoBehaviour behaviour) {
							behaviours.Add (behaviour);
						}
					}
				}
			}
			return behaviours;
		}

		static void call (MonoBehaviour behaviour, string method_name) {
			MethodInfo method = behaviour.GetType ().GetMethod (method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke (behaviour, null);
			}
		}
	}
}
