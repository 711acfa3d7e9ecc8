using UnityEngine;

/// <summary>
/// Ends the level the first time the player enters; the flag blocks repeat calls.
/// </summary>
public class _Checkpoint : MonoBehaviour {
	
	_GPManager gpmngr;
	bool completed;
	
	// Use this for initialization
	void Start () {
		completed = false;
		// Needs an object named "GameManager" carrying _GPManager in the scene.
		gpmngr = GameObject.Find("GameManager").GetComponent<_GPManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider c){
		if(c.CompareTag("Player") && completed == false) 
        {
		completed = true;
		Debug.Log(" Complete called");
		gpmngr.LevelComplete();
        }
	}
}
