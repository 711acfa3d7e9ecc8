using UnityEngine;

public class _KeyDisappaer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hidden at start, so it shows only once something else activates it.
		this.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider c){
		if (c.name=="_Ninja 6") {
			this.gameObject.SetActive (false);
			// Shared static flag, so other scripts can see that key1 was picked up.
			GameConstants.key1 = true;
			Debug.Log ("Disappear called");
		}
	}
}
