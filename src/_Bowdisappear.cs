using UnityEngine;

public class _Bowdisappear : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only the collider named "_Ninja 6" makes it disappear.
	/// </summary>
	void OnTriggerEnter(Collider c){
		if (c.name=="_Ninja 6") {
			this.gameObject.SetActive (false);
		}
	}
}
