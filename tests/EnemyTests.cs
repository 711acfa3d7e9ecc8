/*
 * xUnit facts for the enemies of the Objective scene, each starting from a freshly loaded level
 * and driven by the same typed commands the host reads. Run's returned text is searched for the
 * printed lines, and the scene objects are checked through Get, Fill and the components
 * themselves. Distances and times are in 0.1 s frames, so a move command costs one frame and wait
 * N costs N*10.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : Play {

	/// <summary>
	/// Instantiate names every copy of the enemy arrow prefab EnemyArrow(Clone).
	/// </summary>
	static GameObject[] EnemyArrows () { return Engine.Objects.Where (g => g.name == "EnemyArrow(Clone)").ToArray (); }

	/// <summary>
	/// xUnit makes a new instance for each fact, so every test starts from Level(0).
	/// </summary>
	public EnemyTests () { Level (0); }

	[Fact]
	public void ArcherAlertsAndShootsAtThePlayer () {
		// At z = 12 the player is 8 units from the archer; after 9 frames no arrow has left yet,
		// and the tenth frame shoots.
		Assert.Contains ("Archer: Animator Alert True", Run ("move \"_Ninja 6\" 0 0 12", "wait 0.9"));
		Assert.Empty (EnemyArrows ());
		Assert.Contains ("Archer: Animator Shoot", Run ("wait 0.1"));
		GameObject arrow = Assert.Single (EnemyArrows ());
		Assert.Equal ("(0, 1.5, 20)", arrow.transform.position.ToString ());
		Vector3 toPlayer = Get ("_Ninja 6").transform.position - arrow.transform.position;
		Vector3 velocity = arrow.GetComponent<Rigidbody> ().velocity;
		// The arrow's velocity is the unit vector towards the player times 15.
		Assert.Equal (0, Vector3.Distance (velocity, toPlayer / Vector3.Distance (toPlayer, Vector3.zero) * 15), 3);
		Assert.Equal (-1, Get ("Archer").transform.forward.z, 3);
		Run ("wait 2");
		Assert.Equal (2, EnemyArrows ().Length);
		// The player is 19 units away at z = 1 and still seen; at z = -1 it is 21 units away and
		// the alert ends.
		Assert.DoesNotContain ("Alert False", Run ("move \"_Ninja 6\" 0 0 1"));
		Assert.Contains ("Archer: Animator Alert False", Run ("move \"_Ninja 6\" 0 0 -1"));
	}

	[Fact]
	public void ArcherStopsShootingOutOfRangeAndDoesNotStackAlerts () {
		// Once the player leaves at 1.5 s no more arrows come; after coming back, shots at 1 s and
		// 3 s make three in all, so the earlier alert left no second routine running.
		Run ("move \"_Ninja 6\" 0 0 12", "wait 1.5", "move \"_Ninja 6\" 0 0 -5", "wait 6");
		Assert.Single (EnemyArrows ());
		Run ("move \"_Ninja 6\" 0 0 12", "wait 4.9");
		Assert.Equal (3, EnemyArrows ().Length);
	}

	[Fact]
	public void ArcherDiesOnceFromHitsAndArrows () {
		// Each body hit takes 0.2, so four leave 0.2 and the fifth kills.
		for (int i = 1; i <= 4; i++) { Run ("touch Archer \"_Ninja 6\""); }
		Assert.Equal (0.2f, Fill ("Archer"), 3);
		string died = Run ("touch Archer \"_Ninja 6\"");
		Assert.Contains ("Archer: Animator Died True", died);
		Assert.Contains ("Main Camera: sound died", died);
		GameObject archer = Get ("Archer");
		Assert.All (archer.GetComponentsInChildren<BoxCollider> (), c => Assert.False (c.enabled));
		Assert.False (archer.GetComponent<bl_MiniMapItem> ().enabled);
		Assert.Equal (1, GameConstants.EnemyCount);
		Assert.Equal (10, archer.GetComponent<Rigidbody> ().mass);
		// A dead archer prints nothing and shoots nothing, and the count stays at one.
		Assert.DoesNotContain ("Archer", Run ("move \"_Ninja 6\" 0 0 12", "wait 3", "touch Archer \"_Ninja 6\""));
		Assert.Empty (EnemyArrows ());
		Assert.Equal (1, GameConstants.EnemyCount);
		Level (0);
		Shoot ();
		Run ("touch Archer Arrow(Clone)");
		// On a fresh level one arrow takes 0.6.
		Assert.Equal (0.4f, Fill ("Archer"), 3);
	}

	[Fact]
	public void SwordEnemyIdlesChasesAndFights () {
		Assert.Contains ("Swordsman: animation walk", Run ("move Swordsman 10 0 0"));
		Run ("wait 1");
		// Eleven frames pass (one for move, ten for wait), each moving 3.5 × 0.1 = 0.35 units
		// towards the player.
		Assert.Equal (10 - 11 * 0.35f, Get ("Swordsman").transform.position.x, 3);
		Assert.Contains ("Swordsman: animation fight", Run ("move Swordsman 1 0 0"));
		Assert.Equal (-1, Get ("Swordsman").transform.forward.x, 3);
		Assert.Contains ("Swordsman: animation idle", Run ("move Swordsman 30 0 0", "wait 1"));
		Assert.Equal (30, Get ("Swordsman").transform.position.x);
	}

	[Fact]
	public void SwordDamageDependsOnTheEnemysName () {
		Shoot ();
		string died = "";
		// Rows give the body-hit and arrow damage for each name; the Image keeps the fill at 0 or
		// above.
		foreach (var (name, hit, arrow) in new[] { ("Swordsman", 0.12f, 0.6f), ("Nagato", 0.3f, 0.2f), ("miniBoss", 0.8f, 0.3f) }) {
			Run ("touch " + name + " \"_Ninja 6\"");
			Assert.Equal (1 - hit, Fill (name), 3);
			died = Run ("touch " + name + " Arrow(Clone)");
			Assert.Equal (System.Math.Max (0, 1 - hit - arrow), Fill (name), 3);
		}
		Assert.Contains ("miniBoss: animation death", died);
		Assert.Contains ("Main Camera: sound died", died);
		GameObject boss = Get ("miniBoss");
		Assert.True (boss.GetComponent<NavMeshAgent> ().stopped);
		Assert.False (boss.GetComponent<BoxCollider> ().enabled || boss.GetComponent<bl_MiniMapItem> ().enabled);
		Assert.Equal (1, GameConstants.EnemyCount);
		Assert.DoesNotContain ("miniBoss", Run ("move miniBoss 0 0 -5", "wait 1"));
		Assert.Equal (1, GameConstants.EnemyCount);
	}

	[Fact]
	public void PlainEnemyDiesAtTheFifthHit () {
		Shoot ();
		// The arrow and three hits make four, so Enemy 1 is still alive and the count is still 0.
		Run ("touch \"Enemy 1\" Arrow(Clone)", "touch \"Enemy 1\" \"_Ninja 6\"", "touch \"Enemy 1\" \"_Ninja 6\"", "touch \"Enemy 1\" \"_Ninja 6\"");
		Assert.Equal (0, GameConstants.EnemyCount);
		string died = Run ("touch \"Enemy 1\" \"_Ninja 6\"");
		Assert.Contains ("Enemy 1: animation death\nMain Camera: sound died", died);
		Assert.False (Get ("Enemy 1").GetComponent<BoxCollider> ().enabled || Get ("Enemy 1").GetComponent<bl_MiniMapItem> ().enabled);
		Assert.Equal (1, GameConstants.EnemyCount);
		Run ("touch \"Enemy 1\" \"_Ninja 6\"", "wait 1");
		Assert.Equal (1, GameConstants.EnemyCount);
	}

	[Fact]
	public void PlainEnemyAttacksWithinThreeUnits () {
		// Enemy 1 at (-60, 0, 40) is 2 units away and attacks; at z = 36 it is 4 units away and
		// stands.
		Assert.Contains ("Enemy 1: animation A_Attack_1", Run ("move \"_Ninja 6\" -60 0 38"));
		Assert.Equal (-1, Get ("Enemy 1").transform.forward.z, 3);
		Assert.Contains ("Enemy 1: animation A_Stand", Run ("move \"_Ninja 6\" -60 0 36"));
	}
}
