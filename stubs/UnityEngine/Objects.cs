// Stand-in for the Unity engine's scene objects: UnityEngine.Object, GameObject, Component,
// Transform, Vector3, Quaternion and the plain components and assets that the scripts hold.
// It is not the engine: only the members that the game calls, each doing what Unity does with it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		/// <summary>
		/// A new active object named after the original with "(Clone)".
		/// </summary>
		public static GameObject Instantiate (GameObject original) {
			return new GameObject (original.name + "(Clone)");
		}
	}

	/// <summary>
	/// A new object starts active, with a Transform, in the scene being played.
	/// </summary>
	public class GameObject : Object {
		bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Active when its own flag and every parent's are set.
		/// </summary>
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type componentType) {
			Component component = (Component)Activator.CreateInstance (componentType);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the method, public or not, on each MonoBehaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (component is MonoBehaviour && method != null) {
					method.Invoke (component, new[] { value });
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	/// <summary>
	/// Keeps its place relative to its parent; position and rotation are that place in the world.
	/// </summary>
	public class Transform : Component {
		Transform parent_transform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// As in Unity, a new parent leaves the object where it stands in the world.
		/// </summary>
		public Transform parent {
			get { return parent_transform; }
			set {
				Vector3 world_position = position;
				Quaternion world_rotation = rotation;
				parent_transform = value;
				position = world_position;
				rotation = world_rotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	/// <summary>
	/// A unit rotation quaternion.
	/// </summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>
		/// Turns the point: p + 2w(u x p) + u x 2(u x p), where u is the vector part.
		/// </summary>
		public static Vector3 operator * (Quaternion q, Vector3 point) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, point) * 2;
			return point + t * q.w + Vector3.Cross (u, t);
		}
	}

	public class Collider : Component { }

	public class Light : Component { }

	public class Material : Object { }

	public class Sprite : Object { }

	/// <summary>
	/// Plays no sound; it keeps whether it plays.
	/// </summary>
	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
