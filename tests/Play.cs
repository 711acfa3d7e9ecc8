using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the example afresh with PlayerPrefs cleared, sends it typed commands and reads what it prints.</summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter ();

	protected Play () {
		Console.SetOut (output);
		PlayerPrefs.Values.Clear ();
		Program.Start ();
	}

	protected string Printed { get { return output.ToString (); } }

	/// <summary>What the commands printed.</summary>
	protected string Run (params string[] commands) {
		int from = output.GetStringBuilder ().Length;
		foreach (string c in commands) { Program.Do (c); }
		return Printed.Substring (from);
	}

	/// <summary>Opens Objective on the level from the main menu, with the level just unlocked.</summary>
	protected string Level (int level, int lastunlock = 0) {
		Program.Start ();
		PlayerPrefs.SetInt ("level", level);
		PlayerPrefs.SetInt ("lastunlock", Math.Max (lastunlock, level + 1));
		return Run ("click MainMenu OnPlay", "click LevelSelection OnLevelSelect");
	}

	/// <summary>Plain enemies 1..count, five touches each, and a frame for the count to be seen.</summary>
	protected void Kill (int count) {
		for (int i = 1; i <= count * 5; i++) { Run ("touch \"Enemy " + ((i + 4) / 5) + "\" \"_Ninja 6\""); }
		Run ("wait 0.1");
	}

	/// <summary>Draws the bow and fires one arrow.</summary>
	protected string Shoot () { return Run ("key b", "key f", "wait 1.2"); }

	protected static GameObject Get (string name) { return Engine.Objects.First (g => g.name == name); }

	protected static bool Shown (string name) { return Get (name).activeInHierarchy; }

	protected static float Fill (string enemy) { return Get (enemy + " Health").GetComponent<Image> ().fillAmount; }

	protected static int Count (string text, string part) { return text.Split (part).Length - 1; }
}
