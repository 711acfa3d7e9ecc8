/*
 * Within 3 units of the object named "_Ninja 6", the enemy faces it and plays an attack animation.
 * Otherwise it plays a standing one and stays in place.
 */
using UnityEngine;

public class _EnemyMove : MonoBehaviour {


    float distance;
	GameObject player;
	public Animation anim;


	void Start () 
    {

	}
	
	void Update () {
	player = GameObject.Find("_Ninja 6");
		distance = Vector3.Distance (transform.position,player.transform.position);
		if(distance<3)
        {
		anim.Play("A_Attack_1");
		transform.LookAt(player.transform.position);
        }
		else
        {
		anim.Play("A_Stand");
        }
	}
}
