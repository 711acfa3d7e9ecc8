/*
 * Gives a stationary enemy a bar that loses 0.2 per player or arrow trigger hit, so five hits from
 * full bring it to about zero. Update then runs the death steps once, guarded by dead: it disables
 * colliders, counts the kill in GameConstants.EnemyCount, and plays the death animation and sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class _EnemyHealth : MonoBehaviour {

	public Image health;
	AudioSource source;
	public AudioClip died;
	private bool dead;
	public Animation anim;
	public BoxCollider [] Inner;
	
	// Use this for initialization
	void Start () {
	// Overwrites Inner with colliders on this object only, not on its children, so only these are
	// disabled at death.
	Inner = GetComponents<BoxCollider>();
	source =  GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	if(health && health.fillAmount<=0.001f && !dead) //if enemy got killed
		{
			dead = true;
			foreach (BoxCollider a in Inner){ a.enabled = false; }
			GetComponent<bl_MiniMapItem>().enabled=false;
			GameConstants.EnemyCount+=1;
			anim.Play("death");
			source.PlayOneShot(died);
		}
	}
	
		void OnTriggerEnter (Collider c){
			if ((c.CompareTag("Player") || c.CompareTag("Arrow")) && health && health.fillAmount>0 && !dead) {
				health.fillAmount-=0.2f;
			}
		}
		
		private IEnumerator ShowBar (){
		if(health) { health.gameObject.SetActive(true); }
		yield return new WaitForSeconds(2);
		if(health) { health.gameObject.SetActive(false); }
		StopCoroutine("ShowBar");
	}
}
