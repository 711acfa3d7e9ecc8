/*
 * A melee enemy chases the object named "_Ninja 6" on the navmesh and loses health from player and
 * arrow trigger hits. Update runs the death steps once when the bar's fill drops to about zero. It
 * then picks fight within 2 units, idle at 15 or more, and walk in between. The damage per hit
 * depends on this object's name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class _Enemeysword : MonoBehaviour {

float distance;
	public Image health;
	AudioSource source;
	public AudioClip died;
	GameObject player;
	public Animation anim;
	private UnityEngine.AI.NavMeshAgent Agent;
	private bool dead;
	BoxCollider[] colliders;
	// Use this for initialization
	void Start () {
		source =  GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
		Agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		colliders = gameObject.GetComponentsInChildren<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		// The lookup by name runs every frame, so the enemy follows whichever object carries that
		// name now.
		player = GameObject.Find("_Ninja 6");
		distance = Vector3.Distance (transform.position,player.transform.position);
		
		if(health.fillAmount<=0.001f && !dead) //if enemy got killed
		{
			dead = true;
			Agent.Stop();
			foreach (BoxCollider a in colliders){ a.enabled = false; }
			GetComponent<bl_MiniMapItem>().enabled=false;
			GameConstants.EnemyCount+=1;
			anim.Play("death");
			source.PlayOneShot(died);
			
		}
		
		
		Agent.SetDestination (player.transform.position);
		if(distance<2 && !dead)
        {
		anim.Play("fight");
		transform.LookAt(player.transform.position);
        }
		else if (!dead)
        {
		// At 15 units or more the agent stops and idles, so pursuit only happens between 2 and 15
		// units.
		if(distance>=15)
        {
		Agent.Stop();
        anim.Play("idle");
        }
        else
        {
		Agent.Resume();
		anim.Play("walk");
		
        }
		
	}
}
	
	/// <summary>
	/// Damage comes off the 0–1 fill. For example, miniBoss at 1.0 drops to 0.2 after one player
	/// hit. A plain enemy needs 9 player hits at 0.12 each, or 2 arrows at 0.6 each, to reach zero.
	/// </summary>
	void OnTriggerEnter (Collider c){
	
		if (c.CompareTag("Player") && health.fillAmount>0 && !dead) {
				
				if(transform.name.Equals("Nagato"))
				{
					health.fillAmount-=0.3f;
				}
				else if(transform.name.Equals("miniBoss"))
				{
					health.fillAmount-=0.8f;
				}
				else
				{
					health.fillAmount-=0.12f;
				}
			}
		 if (c.CompareTag("Arrow") && health.fillAmount>0 && !dead) {
				
				if(transform.name.Equals("Nagato"))
				{
					health.fillAmount-=0.2f;
				}
				else if(transform.name.Equals("miniBoss"))
				{
					health.fillAmount-=0.3f;		
				}
				else
				{
					health.fillAmount-=0.6f;
				}

			}
	}
	
	private IEnumerator ShowBar (){
		health.gameObject.SetActive(true);
		yield return new WaitForSeconds(1);
		health.gameObject.SetActive(false);

	}
}
