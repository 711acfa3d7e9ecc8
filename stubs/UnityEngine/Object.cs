// Stand-in for the Unity engine (not Unity): objects, components and behaviours, with only the
// members that the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null check here; in Unity a destroyed object also converts to false.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }

		/// <summary>A copy of the object and its components, named "NAME(Clone)", in the scene.</summary>
		public static GameObject Instantiate (GameObject original) {
			return Instantiate (original, original.transform.position, original.transform.rotation);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)") { tag = original.tag };
			// Children are not copied and references to the original's own components are not
			// redirected to the clone, unlike Unity, which clones the whole hierarchy and remaps
			// them.
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				clone.Add (c.Clone ());
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public readonly Transform transform;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (active != value && !Engine.Building) { Console.WriteLine (name + (value ? " shown" : " hidden")); }
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() { return (T)Add (new T ()); }

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T[] GetComponentsInChildren<T> () {
			return GetComponents<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public bool CompareTag (string tag) { return this.tag == tag; }

		/// <summary>Calls the method, private or public, on each of its MonoBehaviours that has it.</summary>
		public void SendMessage (string methodName, object value = null) {
			// With no receiver this does nothing, where Unity's SendMessage by default logs an
			// error.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ()) { b.Call (methodName, value); }
		}

		public static GameObject Find (string name) { return Engine.Objects.FirstOrDefault (g => g.activeInHierarchy && g.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Objects.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }

		internal virtual Component Clone () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal override Component Clone () {
			MonoBehaviour b = (MonoBehaviour)base.Clone ();
			b.awoken = b.started = false;
			return b;
		}

		/// <summary>Runs the method by name, as Unity does for its messages; an error is printed, not thrown.</summary>
		internal object Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (Exception e) {
				Console.WriteLine ("error in " + name + "." + method + ": " + (e.InnerException ?? e).Message);
				return null;
			}
		}

		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine, null); }

		public void StartCoroutine (string methodName) { Engine.Run (this, (IEnumerator)Call (methodName), methodName); }

		public void StopCoroutine (string methodName) { Engine.Stop (this, methodName); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Run (this, Repeat (methodName, time, repeatRate), methodName);
		}

		public void CancelInvoke (string methodName) { Engine.Stop (this, methodName); }

		IEnumerator Repeat (string method, float time, float repeatRate) {
			yield return new WaitForSeconds (time);
			while (true) {
				Call (method);
				yield return new WaitForSeconds (repeatRate);
			}
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform up;
		Vector3 local;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			// Parent rotation is ignored: the local offset is added unrotated, unlike Unity.
			get { return up ? up.position + local : local; }
			set { local = up ? value - up.position : value; }
		}

		/// <summary>A child keeps its world position when it is parented, and moves with its parent after.</summary>
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				if (up) { up.children.Remove (this); }
				up = value;
				if (up) { up.children.Add (this); }
				position = p;
			}
		}

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public void LookAt (Transform target) { LookAt (target.position); }

		/// <summary>Keeps its rotation when the point is straight above, below or at it.</summary>
		public void LookAt (Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.x != 0 || direction.z != 0) { rotation = Quaternion.LookRotation (direction); }
		}
	}
}
