/*
 * Opens the lever gate once, when the player enters the trigger while the enemy count is six: it
 * plays the animation, hides both gates and the lever button, and shows the camera two seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class _Levergate : MonoBehaviour {

	public GameObject camera;
	public GameObject gate1;
	public GameObject gate2;
	public GameObject LvrBtn;
	bool once=false;
	Animation anim;
	void Start () {
		anim = this.GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider c){
		if (c.tag == "Player" && !once && GameConstants.EnemyCount==6) {
			once=true;
			anim.Play();
			gate1.SetActive(false);
			gate2.SetActive(false);
			LvrBtn.SetActive(false);
			StartCoroutine("showCam");
		}
	}
	IEnumerator showCam(){
		yield return new WaitForSeconds(2f);
		camera.SetActive (true);
	}
}
