using UnityEngine;

public class _HurdlesCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Reacts to objects tagged "hurdles" but takes no action.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("hurdles"))
		{

		}
	}
}
