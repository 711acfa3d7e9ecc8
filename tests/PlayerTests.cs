/*
 * Plays opened levels through typed keys, touches, moves and waits. It checks the bow, the arrow
 * pool, pickups, and the gates, lever and buttons driven by kills and switches. Checks read
 * GameConstants statics or which named objects are active, and one test sets those statics
 * directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play {

	/// <summary>
	/// Makes the player the toucher; touch lines that name another object as toucher show what
	/// non-players can't trigger.
	/// </summary>
	const string Touch = "touch \"_Ninja 6\" ";

	[Fact]
	public void BowSwitchesToTheFirstPersonCamera () {
		Level (0);
		string drawn = Run ("key b");
		Assert.Contains ("_Ninja 6: first-person camera on\n_Ninja 6: third-person camera off\nCrosshair shown", drawn);
		Assert.DoesNotContain ("orbit", drawn);
		Assert.Contains ("_Ninja 6: first-person camera off\n_Ninja 6: third-person camera on\nCrosshair hidden", Run ("key b"));
		Assert.Equal ("", Run ("wait 0.5"));
	}

	[Fact]
	public void BowShootsTheNextPooledArrowAlongTheCamera () {
		Level (0);
		GameObject[] pool () => Engine.Objects.Where (g => g.name == "Arrow(Clone)").ToArray ();
		GameObject first = pool ()[0];
		Get ("Main Camera").transform.LookAt (new Vector3 (1, 0, 0));
		Run ("key b", "key f", "wait 1.1");
		Assert.True (Shown ("ArrowInHand"));
		Assert.False (first.activeInHierarchy);
		// The arrow is still in hand 1.1 s after firing and is released by 1.2 s, placed at Aim.
		Assert.Contains ("ArrowInHand hidden\nArrow(Clone) shown", Run ("wait 0.1", "wait 3"));
		Assert.Equal (Get ("Aim").transform.position.ToString (), first.transform.position.ToString ());
		Assert.Equal ("(100, 0, 0)", first.GetComponent<Rigidbody> ().velocity.ToString ());
		Assert.Single (pool (), a => a.activeInHierarchy);
		for (int i = 2; i <= 10; i++) { Run ("key f", "wait 1.2"); }
		Assert.Equal (10, pool ().Count (a => a.activeInHierarchy));
		// The eleventh shot reuses the first arrow: after the player moves to (5, 0, 5) it appears
		// at (5, 1.5, 5.5), and the pool stays at ten.
		Run ("move \"_Ninja 6\" 5 0 5", "key f", "wait 1.2");
		Assert.Equal ("(5, 1.5, 5.5)", first.transform.position.ToString ());
		Assert.Equal (10, pool ().Length);
	}

	[Fact]
	public void KeyAndBowArePickedUpByThePlayerOnly () {
		Level (0);
		Assert.False (Shown ("Key") || Shown ("Bow"));
		Kill (1);
		Assert.True (Shown ("Key"));
		Run ("touch Key \"Enemy 2\"");
		Assert.True (Shown ("Key"));
		Assert.False (GameConstants.key1);
		Run (Touch + "Key");
		Assert.False (Shown ("Key"));
		Assert.True (GameConstants.key1);
		Kill (3);
		Assert.True (Shown ("Bow"));
		Run (Touch + "Bow");
		Assert.False (Shown ("Bow"));
	}

	[Fact]
	public void KeyManagerRevealsByLevelAndKills () {
		// Each tuple is a level, the kills made there, and the names, in the listed order, that
		// are then shown; level 6 reveals its objects through B1 and B2 instead.
		foreach (var (level, kills, shown) in new[] { (2, 4, "Key Bow"), (4, 11, "Key"), (5, 5, "Key"), (7, 5, "Enemies") }) {
			Level (level);
			Kill (kills);
			Assert.Equal (shown, string.Join (" ", new[] { "Key", "Bow", "Ledges", "Enemies", "Climb" }.Where (Shown)));
		}
		Level (6);
		Run (Touch + "B1", Touch + "B2");
		Assert.True (Shown ("Ledges") && Shown ("Enemies") && Shown ("Climb"));
	}

	[Fact]
	public void GateOpensOnTheLevelsCondition () {
		Level (2);
		Kill (4);
		Run (Touch + "Key", Touch + "Gate");
		Assert.False (Shown ("Gate"));
		Level (6);
		Run (Touch + "Gate");
		Assert.False (Shown ("Gate"));
	}

	[Fact]
	public void GateStaysShutWithAnotherCount () {
		// A touch at the set count leaves the gate shut, and one more opens it on levels 4 and 5
		// only; level 2 stays shut at 4 and 5 without the key or at 5 and 6 with it.
		foreach (var (level, count, key) in new[] { (2, 4, false), (2, 5, true), (4, 11, false), (5, 14, false), (0, 4, true) }) {
			Level (level);
			GameConstants.EnemyCount = count;
			GameConstants.key1 = key;
			Run (Touch + "Gate");
			Assert.True (Shown ("Gate"));
			GameConstants.EnemyCount = count + 1;
			Run (Touch + "Gate");
			Assert.Equal (level == 4 || level == 5, !Shown ("Gate"));
		}
	}

	[Fact]
	public void LeverOpensOnceWithSixKills () {
		Level (0);
		Kill (5);
		// Five kills leave the lever silent; after more kills it opens both gates at once, and its
		// camera follows 1.9 s later.
		Assert.DoesNotContain ("Lever", Run (Touch + "Lever"));
		Kill (6);
		string pulled = Run (Touch + "Lever");
		Assert.Contains ("Lever: animation plays\nGate1 hidden\nGate2 hidden\nLeverButton hidden", pulled);
		Assert.False (Shown ("LeverCamera"));
		Assert.Contains ("LeverCamera shown", Run ("wait 1.9"));
		Assert.DoesNotContain ("Lever", Run (Touch + "Lever"));
	}

	[Fact]
	public void ButtonsArePressedOnceByThePlayer () {
		Level (0);
		// An enemy's touch leaves B1 unpressed.
		Run ("touch B1 \"Enemy 1\"");
		Assert.False (GameConstants.B1);
		Assert.Contains ("B1: animation plays", Run (Touch + "B1"));
		Assert.True (GameConstants.B1);
		Assert.False (GameConstants.B2);
		Assert.DoesNotContain ("B1", Run (Touch + "B1"));
		Assert.Contains ("B2: animation plays", Run (Touch + "B2"));
		Assert.True (GameConstants.B2);
	}
}
