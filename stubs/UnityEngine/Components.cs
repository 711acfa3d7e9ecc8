// Stand-in for the Unity engine (not Unity): the built-in components that the game's scripts use.
// Nothing is drawn or heard: what a player would see or hear is printed, one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Behaviour {
	}

	public class BoxCollider : Collider {
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;

		/// <summary>An impulse adds force / mass to the velocity at once.</summary>
		public void AddForce (Vector3 force, ForceMode mode) { velocity = velocity + force / mass; }
	}

	/// <summary>Prints a bool when it changes and a trigger each time it is set.</summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			if (bools.TryGetValue (name, out bool old) ? old != value : value) { Console.WriteLine (this.name + ": Animator " + name + " " + value); }
			bools[name] = value;
		}

		public void SetTrigger (string name) { Console.WriteLine (this.name + ": Animator " + name); }
	}

	/// <summary>A named clip prints when it changes; Play() starts the default clip again each time.</summary>
	public class Animation : Behaviour {
		string playing;

		public void Play () {
			playing = null;
			Console.WriteLine (name + ": animation plays");
		}

		public void Play (string animation) {
			if (playing != animation) { Console.WriteLine (name + ": animation " + animation); }
			playing = animation;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () { Console.WriteLine (name + ": music " + clip.name); }

		public void Stop () { Console.WriteLine (name + ": music stopped"); }

		public void PlayOneShot (AudioClip clip) { Console.WriteLine (name + ": sound " + clip.name); }
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		float fill = 1;

		/// <summary>Kept within 0..1, as in Unity.</summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}
	}
}

namespace UnityEngine.AI {

	/// <summary>No navmesh: each frame it moves straight towards its destination at its speed unless stopped.</summary>
	public class NavMeshAgent : MonoBehaviour {
		public float speed = 3.5f;
		public bool stopped;
		Vector3 destination;

		public void SetDestination (Vector3 target) { destination = target; }

		public void Stop () { stopped = true; }

		public void Resume () { stopped = false; }

		void Update () {
			float step = speed * Time.deltaTime, distance = Vector3.Distance (transform.position, destination);
			if (!stopped && distance > 0) { transform.position = transform.position + (destination - transform.position) * Math.Min (1, step / distance); }
		}
	}
}
