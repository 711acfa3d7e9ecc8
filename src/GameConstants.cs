using UnityEngine;

/// <summary>
/// Static state shared across scenes; Start resets it, but isShootingArrow is left as it is.
/// </summary>
public class GameConstants : MonoBehaviour {

	public static bool key1=false;
	public static bool isShootingArrow=false;
	public static bool B1=false;
	public static bool B2=false;
	public static int EnemyCount=0;
	// Use this for initialization
	void Start () {
	B1 = false;
	B2 = false;
	key1 =false;
	EnemyCount=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
