// Stand-in for the Unity engine (not Unity): the host's part that Unity itself does (scenes in build
// order, frames, coroutines, typed keys), and its static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>Runs the scenes that the host registers, one frame per call.</summary>
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public float left;
		}

		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)> ();
		public static bool Quit;
		internal static bool Building;
		internal static string Key;
		static readonly List<Routine> routines = new List<Routine> ();
		static int pending = -1;

		/// <summary>The key reads as pressed in the next frame only.</summary>
		public static void Press (string key) { Key = key; }

		/// <summary>Coroutines and invokes run on scaled time; then Awake once, Start once before the first Update, and Update.</summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (Routine r in routines.ToArray ()) {
				if (routines.Contains (r) && (r.left -= Time.deltaTime) < 0.0001f) { Step (r); }
			}
			Wake ();
			Each (b => b.Call ("Update"));
			Key = null;
			if (pending >= 0) { Build (pending); }
		}

		static void Each (Action<MonoBehaviour> act) {
			foreach (MonoBehaviour b in Objects.ToArray ().SelectMany (g => g.GetComponents<MonoBehaviour> ())) {
				if (b.enabled && b.gameObject.activeInHierarchy) { act (b); }
			}
		}

		/// <summary>Awake, then Start, for what has not had them: at a load, so the scene is ready for input, and each frame.</summary>
		static void Wake () {
			Each (b => { if (!b.awoken) { b.awoken = true; b.Call ("Awake"); } });
			Each (b => { if (!b.started) { b.started = true; b.Call ("Start"); } });
		}

		static void Build (int index) {
			pending = -1;
			Objects.Clear ();
			routines.Clear ();
			Building = true;
			Scenes[index].build ();
			Building = false;
			Console.WriteLine ("scene " + Scenes[index].name + " loaded");
			Wake ();
		}

		internal static void Load (int index, string scene) {
			if (index < 0 || index >= Scenes.Count) { Console.WriteLine ("scene " + scene + " is not in the build"); }
			else { pending = index; }
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps, string name) {
			Routine r = new Routine { owner = owner, steps = steps, name = name };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r) {
			bool more = false;
			try { more = r.steps.MoveNext (); }
			catch (Exception e) { Console.WriteLine ("error in " + r.owner.name + ": " + e.Message); }
			if (more) { r.left = r.steps.Current is WaitForSeconds w ? w.seconds : 0; }
			else { routines.Remove (r); }
		}

		internal static void Stop (MonoBehaviour owner, string name) { routines.RemoveAll (r => r.owner == owner && r.name == name); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine ("log: " + message); }
	}

	public static class Application {
		public static void LoadLevel (string name) { Engine.Load (Engine.Scenes.FindIndex (s => s.name == name), name); }

		public static void LoadLevel (int index) { Engine.Load (index, index.ToString ()); }

		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.Quit = true;
		}

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> Values = new SortedDictionary<string, int> ();

		public static int GetInt (string key) { return Values.TryGetValue (key, out int value) ? value : 0; }

		public static void SetInt (string key, int value) { Values[key] = value; }

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (string name) { return Engine.Key == name; }

		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (key.ToString ().ToLowerInvariant ()); }
	}
}
