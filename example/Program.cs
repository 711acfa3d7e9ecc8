// The example host: the part of Unity that holds the game's scenes (built here in code, with the
// objects, names and inspector values that the scripts look up), and typed commands for input.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program {

	static void Main () {
		Start ();
		string line;
		// Reading stops at the end of input, where ReadLine gives null, or once Application.Quit
		// has set Engine.Quit.
		while (!Engine.Quit && (line = Console.ReadLine ()) != null) { Do (line); }
	}

	/// <summary>Registers the scenes in build order and loads scene 0.</summary>
	public static void Start () {
		// Clearing first lets Start run again in the same process without adding each scene twice;
		// a scene's build index is its position here, so MainMenu is 0, LevelSelection 1 and
		// Objective 2.
		Engine.Scenes.Clear ();
		Engine.Scenes.Add (("MainMenu", MainMenu));
		Engine.Scenes.Add (("LevelSelection", LevelSelection));
		Engine.Scenes.Add (("Objective", Objective));
		// Quit and timeScale are static and outlive a previous run, for example a pause or a
		// completed level that left timeScale at 0.
		Engine.Quit = false;
		Time.timeScale = 1;
		// LoadLevel only marks scene 0 as pending; the Frame(0) after it builds the scene at its
		// end and wakes its behaviours with no time passing.
		Application.LoadLevel (0);
		Engine.Frame (0);
	}

	/// <summary>Runs one typed command, then one frame of 0.1 s (wait: frames for that long).</summary>
	public static void Do (string line) {
		// A word is either a double-quoted run or a run of non-spaces, with the quotes trimmed, so
		// move "_Ninja 6" 0 0 12 gives move, _Ninja 6, 0, 0 and 12.
		string[] w = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
		// Blank lines and lines starting with # run no frame.
		if (w.Length == 0 || w[0].StartsWith ("#")) { return; }
		try {
			switch (w[0]) {
			case "key": Engine.Press (w[1]); break;
			// A fourth word is parsed as an int and passed as the message's argument, so click
			// LevelSelection OnLevel 1 calls OnLevel(1).
			case "click": Find (w[1]).SendMessage (w[2], w.Length > 3 ? (object)int.Parse (w[3]) : null); break;
			case "touch": Touch (Find (w[1]), Find (w[2])); break;
			case "move": Find (w[1]).transform.position = new Vector3 (float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4])); break;
			case "show": Show (w.Length > 1 ? Find (w[1]) : null); break;
			case "wait":
				// Each tenth of a second is one frame, so wait 0.9 runs 9 frames; the return skips
				// the extra frame at the end.
				for (int i = (int)Math.Round (float.Parse (w[1]) * 10); i > 0; i--) { Engine.Frame (0.1f); }
				return;
			default:
				Console.WriteLine ("commands: key K, click OBJECT METHOD [N], touch A B, move OBJECT X Y Z, wait SECONDS, show [OBJECT]");
				return;
			}
		} catch (Exception e) {
			// A missing word shows up as an index past the end of w; a bad number or an unknown
			// object prints its message, and no frame runs after an error.
			Console.WriteLine (e is IndexOutOfRangeException ? "missing a word: " + line : e.Message);
			return;
		}
		// Every other command is followed by one 0.1 s frame, the only frame in which a key from
		// key K reads as pressed.
		Engine.Frame (0.1f);
	}

	/// <summary>Hidden objects too, unlike GameObject.Find.</summary>
	static GameObject Find (string name) {
		// Engine.Objects also holds inactive objects but not prefabs, and the first object with
		// the name wins, so Arrow(Clone) is the oldest clone.
		return Engine.Objects.FirstOrDefault (g => g.name == name) ?? throw new ArgumentException ("no object " + name);
	}

	/// <summary>Only active objects with enabled colliders meet.</summary>
	static void Touch (GameObject a, GameObject b) {
		Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
		// A missing collider converts to false, so an object without one never makes contact.
		if (!a.activeInHierarchy || !b.activeInHierarchy || !ca || !cb || !ca.enabled || !cb.enabled) {
			Console.WriteLine ("no contact");
			return;
		}
		// Each side gets the other's collider, so both objects' OnTriggerEnter handlers run once
		// per touch.
		a.SendMessage ("OnTriggerEnter", cb);
		b.SendMessage ("OnTriggerEnter", ca);
	}

	static void Show (GameObject g) {
		if (!g) {
			// With no object named, this lists PlayerPrefs in key order, as SortedDictionary keeps
			// them.
			Console.WriteLine ("PlayerPrefs: " + string.Join (" ", PlayerPrefs.Values.Select (p => p.Key + "=" + p.Value)));
			return;
		}
		Console.WriteLine (g.name + ": " + (g.activeInHierarchy ? "active" : "hidden"));
		// DeclaredOnly limits the listing to members of the component's own class, so inherited
		// ones such as enabled and name are not printed.
		BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		foreach (Component c in g.GetComponents<Component> ()) {
			Type t = c.GetType ();
			var values = t.GetFields (flags).Select (f => (f.Name, f.FieldType, Value: f.GetValue (c)))
				.Concat (t.GetProperties (flags).Select (p => (p.Name, p.PropertyType, Value: p.GetValue (c))));
			// Every getter is read, but only values of simple types are printed; references such
			// as GameObjects and arrays are left out.
			Console.WriteLine ("  " + t.Name + ": " + string.Join (" ", values.Where (v => Simple (v.Item2)).Select (v => v.Name + "=" + v.Value)));
		}
	}

	static bool Simple (Type t) { return t.IsPrimitive || t.IsEnum || t == typeof (string) || t == typeof (Vector3); }

	/// <summary>
	/// The collider is what lets touch reach this object.
	/// </summary>
	static GameObject Body (string name, float x = 0, float z = 0) {
		GameObject g = new GameObject (name);
		g.AddComponent<BoxCollider> ();
		g.transform.position = new Vector3 (x, 0, z);
		return g;
	}

	/// <summary>
	/// SetActive prints nothing while a scene is being built; hidden objects get no Awake, Start or
	/// Update and GameObject.Find misses them, but Program.Find still reaches them.
	/// </summary>
	static GameObject Hidden (string name) {
		GameObject g = new GameObject (name);
		g.SetActive (false);
		return g;
	}

	/// <summary>
	/// Setting the position after the parent makes the offset relative to the parent, and the child
	/// moves with it from then on.
	/// </summary>
	static GameObject Child (GameObject parent, string name, Vector3 offset) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent.transform;
		g.transform.position = parent.transform.position + offset;
		return g;
	}

	/// <summary>Kept out of the scene, as a prefab is.</summary>
	static GameObject Prefab (string name, string tag) {
		GameObject g = Body (name);
		g.tag = tag;
		g.AddComponent<Rigidbody> ();
		// Out of Engine.Objects it gets no Update and cannot be found or touched, while each
		// Instantiate copy joins the scene as NAME(Clone).
		Engine.Objects.Remove (g);
		return g;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static GameObject Camera () {
		// Its AudioSource prints the level's music and sounds as Main Camera lines.
		GameObject cam = new GameObject ("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<AudioSource> ();
		return cam;
	}

	/// <summary>
	/// The bar is an Image on its own object named ENEMY Health, starting full at fillAmount 1.
	/// </summary>
	static Image Health (string enemy) { return new GameObject (enemy + " Health").AddComponent<Image> (); }

	static void MainMenu () {
		Camera ();
		new GameObject ("MainMenu").AddComponent<_MainMenu> ().Exit = Hidden ("Exit");
	}

	static void LevelSelection () {
		Camera ();
		_LevelSelection s = new GameObject ("LevelSelection").AddComponent<_LevelSelection> ();
		// Locks 0 to 7 start visible and their Pressed highlights hidden.
		s.Locks = Enumerable.Range (0, 8).Select (i => new GameObject ("Lock " + i)).ToArray ();
		s.pressed = Enumerable.Range (0, 8).Select (i => Hidden ("Pressed " + i)).ToArray ();
		s.UnlockDialogue = Hidden ("UnlockDialogue");
	}

	static void Objective () {
		GameObject cam = Camera ();
		GameObject manager = new GameObject ("GameManager");
		_GPManager gp = manager.AddComponent<_GPManager> ();
		gp.PauseDialog = new GameObject ("PauseDialog");
		gp.CompleteDialog = new GameObject ("CompleteDialog");
		gp.FailedDialog = new GameObject ("FailedDialog");
		gp.GP = Clip ("GP");
		gp.LC = Clip ("LC");
		gp.LF = Clip ("LF");
		manager.AddComponent<GameConstants> ();
		manager.AddComponent<ReloadLvl> ();
		_KeyManager keys = manager.AddComponent<_KeyManager> ();

		GameObject player = Body ("_Ninja 6");
		player.tag = "Player";
		player.AddComponent<HeroCtrl> ();
		player.AddComponent<HeroCamera> ().cam = cam.transform;
		ArrowShootingScript bow = player.AddComponent<ArrowShootingScript> ();
		bow.Crosshair = Hidden ("Crosshair");
		bow.ArrowPrefab = Prefab ("Arrow", "Arrow");
		bow.ArrowInHand = new GameObject ("ArrowInHand");
		// With the player at the origin the aim point is (0, 1.5, 0.5).
		bow.target = Child (player, "Aim", new Vector3 (0, 1.5f, 0.5f));
		player.AddComponent<_HurdlesCheck> ();

		// The archer stands 20 units ahead of the player on z.
		GameObject archer = Body ("Archer", 0, 20);
		ArcherEnemyController a = archer.AddComponent<ArcherEnemyController> ();
		a.target = player.transform;
		a.animator = archer.AddComponent<Animator> ();
		a.health = Health ("Archer");
		a.died = Clip ("died");
		// Tests expect the first arrow 1 s after the archer alerts and one more every 2 s after
		// that.
		a.detect = a.alive = true;
		a.firstShootTime = 1;
		a.ShootInterval = 2;
		a.arrows = Prefab ("EnemyArrow", "Untagged");
		// Enemy arrows start at (0, 1.5, 20), 1.5 units above the archer.
		a.ejectionPoint = Child (archer, "ejection point", new Vector3 (0, 1.5f, 0)).transform;
		// A second collider on a child; the tests expect every collider under the archer to be
		// disabled when it dies.
		a.InnerBox = Child (archer, "InnerBox", Vector3.zero).AddComponent<BoxCollider> ();
		archer.AddComponent<bl_MiniMapItem> ();

		// Three sword enemies 20 units from the player: Swordsman at +x, Nagato at -x, miniBoss at
		// -z.
		foreach (var (name, x, z) in new[] { ("Swordsman", 20, 0), ("Nagato", -20, 0), ("miniBoss", 0, -20) }) {
			_Enemeysword s = Body (name, x, z).AddComponent<_Enemeysword> ();
			s.health = Health (name);
			s.died = Clip ("died");
			s.anim = s.gameObject.AddComponent<Animation> ();
			s.gameObject.AddComponent<NavMeshAgent> ();
			s.gameObject.AddComponent<bl_MiniMapItem> ();
		}
		for (int i = 1; i <= 12; i++) {
			// Twelve plain enemies in a row at z = 40, from Enemy 1 at x = -60 to Enemy 12 at x =
			// 50.
			GameObject e = Body ("Enemy " + i, 10 * i - 70, 40);
			_EnemyHealth h = e.AddComponent<_EnemyHealth> ();
			h.health = Health (e.name);
			h.died = Clip ("died");
			// One Animation is shared by the mover and the health script.
			e.AddComponent<_EnemyMove> ().anim = h.anim = e.AddComponent<Animation> ();
			e.AddComponent<bl_MiniMapItem> ();
		}

		// The key, bow, gate, lever, buttons and checkpoint all stand at the origin; touch ignores
		// positions.
		keys.Lev1key = Body ("Key");
		keys.Lev1key.AddComponent<_KeyDisappaer> ();
		keys.Bow = Body ("Bow");
		keys.Bow.AddComponent<_Bowdisappear> ();
		keys.Ledges = Hidden ("Ledges");
		keys.Enemies = Hidden ("Enemies");
		keys.Climb = Hidden ("Climb");
		Body ("Gate").AddComponent<_GateOpen> ();
		GameObject lever = Body ("Lever");
		lever.AddComponent<Animation> ();
		_Levergate l = lever.AddComponent<_Levergate> ();
		l.camera = Hidden ("LeverCamera");
		l.gate1 = new GameObject ("Gate1");
		l.gate2 = new GameObject ("Gate2");
		l.LvrBtn = new GameObject ("LeverButton");
		foreach (string b in new[] { "B1", "B2" }) {
			GameObject button = Body (b);
			button.AddComponent<_ButtonPressed> ();
			button.AddComponent<Animation> ();
		}
		Body ("Checkpoint").AddComponent<_Checkpoint> ();
	}
}
