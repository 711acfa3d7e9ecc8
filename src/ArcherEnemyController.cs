using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Ranged enemy that turns to face the target, fires on a repeating timer once alerted, and dies
/// when its health image drains empty.
/// </summary>
public class ArcherEnemyController : MonoBehaviour {

	public Transform target;
	public Image health;
	AudioSource source;
	public AudioClip died;
	
	public float Power;	//how much damage will this enemy do?
	public bool detect;	    //did we detect player?
	public bool shoot;
	public float alertRange;
	public float dangerZone;
	public bool alert;
	
	public float firstShootTime;	//The delay of the first shot
	public float ShootInterval;	//shoot interval
	
	public float distance;
	public Animator animator;
	
	public GameObject arrows;
	public Transform ejectionPoint;
	float saveRange;	//save the enemy's vision range
	public bool alive;
	public AudioClip HumanDamage;
	
	public BoxCollider InnerBox;			//enemy inner collider
	
	BoxCollider[] colliders;	//to get reference of all its colliders

	// Use this for initialization
	void Start () {
		source =  GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
		colliders = gameObject.GetComponentsInChildren<BoxCollider>();
		// A zero in the inspector counts as unset, so a range or power of exactly 0 can never be
		// used; it becomes 10 or 100.
		if(alertRange == 0.0f){ alertRange = 10.0f; }
		if(dangerZone == 0.0f){ dangerZone = 10.0f; }
		if(Power == 0.0f){ Power = 100.0f; }
		// Keeps the original range so the danger zone is added only once, at the first alert.
		saveRange = alertRange;
		if(animator == null){ animator = GetComponent<Animator>(); }
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance(transform.position, target.transform.position);
		// The alive flag makes the death branch run once; without it the kill count would rise
		// every frame.
		if(health.fillAmount <= 0.001f && alive == true) //if enemy got killed
		{
			animator.SetBool("Died", true);
			foreach (BoxCollider a in colliders){ a.enabled = false; }
			// Enemy kills are counted globally, and gates compare this count to exact values.
			GameConstants.EnemyCount+=1;
			GetComponent<bl_MiniMapItem>().enabled=false;
			InnerBox.enabled = false;
			alive = false;
			alert = false;
			source.PlayOneShot(died);
			gameObject.AddComponent<Rigidbody>();	//a basic rigidbody so the body falls
			GetComponent<Rigidbody>().mass = 10;
			GetComponent<Rigidbody>().useGravity = true;
		}
		else
		{
			if(alert == false && detect == true && distance < alertRange && alive == true){
				// Widens the range after detection, so with both defaults of 10 the enemy stays
				// alert until the target is beyond 20.
				if(alertRange == saveRange){ alertRange += dangerZone; }	//only add this the first time
				animator.SetBool("Alert",true);
				alert = true;
				InvokeRepeating("Shoot", firstShootTime, ShootInterval);//Shoot function will repeat at every ShootInterval seconds.
			}
			else if(distance > alertRange){ alert = false; animator.SetBool("Alert",false); CancelInvoke("Shoot"); }
			if(alive == true){ //if enemy is alive
				
				transform.LookAt(target.transform);		//Turn it towards the target
			}
			
		}
		
	}
	
	void OnTriggerEnter (Collider c){
		if (c.CompareTag("Player") && health.fillAmount>0 && alive == true) {
				// Fill amount runs from 0 to 1, so starting from full, five hits at 0.2 or two
				// arrows at 0.6 kill it.
				health.fillAmount-=0.2f;
			}
		if (c.CompareTag("Arrow") && health.fillAmount>0 && alive == true) {
				health.fillAmount-=0.6f;
			}

	}
	
	void Shoot(){
		if(alive == true){
			animator.SetTrigger("Shoot");
			GameObject arrow = Instantiate(arrows);
			arrow.transform.position = ejectionPoint.position;
			arrow.transform.LookAt(target);
			// Impulse of 15 along the line from the ejection point toward the target.
			arrow.GetComponent<Rigidbody>().AddForce(arrow.transform.forward * 15f, ForceMode.Impulse);
		}
	}
	
	private IEnumerator ShowBar (){
		health.gameObject.SetActive(true);
		yield return new WaitForSeconds(1);
		health.gameObject.SetActive(false);

	}
}
