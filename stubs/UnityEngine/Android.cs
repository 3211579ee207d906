// Stand-in for Unity's bridge to the device's Java side (AndroidJavaObject, AndroidJavaClass).
// That side is not here: each object keeps its class name, every call is printed with its
// arguments, a static field reads as its class and field name, and a call that returns an
// object answers with a new object named for that call.
using System;

namespace UnityEngine {
	public class AndroidJavaObject {
		readonly string class_name;

		public AndroidJavaObject (string className) {
			class_name = className;
		}

		public void Call (string methodName, params object[] args) {
			Call<AndroidJavaObject> (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args) {
			Console.WriteLine ("Android: " + class_name + "." + methodName + "(" + string.Join (", ", args) + ")");
			return named<T> (class_name + "." + methodName);
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return Call<T> (methodName, args);
		}

		public T GetStatic<T> (string fieldName) {
			return named<T> (class_name + "." + fieldName);
		}

		public override string ToString () {
			return class_name;
		}

		static T named<T> (string name) {
			return typeof (T) == typeof (string) ? (T)(object)name : (T)(object)new AndroidJavaObject (name);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
	}
}
