/*
 * When the object named "_Ninja 6" enters the trigger, a button named B1 or B2 plays its animation
 * and sets the matching GameConstants flag. That flag blocks any replay.
 */
using UnityEngine;

public class _ButtonPressed : MonoBehaviour {


	private Animation anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider c)
	{
		if(c.name == "_Ninja 6" && transform.name == "B1" && GameConstants.B1 == false)
        {
		anim.Play();
		GameConstants.B1 = true;
        }
		if(c.name == "_Ninja 6" && transform.name == "B2"&& GameConstants.B2 == false )
        {
		anim.Play();
		GameConstants.B2 = true;
        }
	}
}
