/*
 * Switches the hero to a first-person camera with a crosshair while the bow is out in combat, and
 * launches pooled arrows when the shared GameConstants.isShootingArrow flag is raised. Start fills
 * a pool of hidden arrows. Update consumes the flag and starts a coroutine that, after a delay,
 * fires the next arrow from the target's pose along the main camera's forward direction.
 */
using UnityEngine;

//Please Note: Arrows are shot from the target's position in the direction the main camera is facing.

public class ArrowShootingScript : MonoBehaviour {
	public GameObject Crosshair;
	
	public HeroCtrl heroCtrl;
	public HeroCamera heroCamera;
	public GameObject ArrowPrefab;
	public GameObject ArrowInHand;
	int ind;
	public GameObject target;
	GameObject[] Arrows;
	Transform MainCamera;
	
	/// <summary>
	/// Remembers that first-person view is on, so the switch back to third-person runs once rather
	/// than every frame.
	/// </summary>
	bool isFpsCam = false;
	
	public float force = 100;
	/// <summary>
	/// Ten arrows can be in flight at once; the eleventh shot reuses the first, because ind wraps
	/// to 0.
	/// </summary>
	int arrowArrSize = 10;

	void Start() {
		if (!heroCtrl) {
			heroCtrl = GetComponent<HeroCtrl>();
		}
		
		if (!heroCamera) {
			heroCamera = GetComponent<HeroCamera>();
		}
		
		Arrows = new GameObject[arrowArrSize];
		for(int i=0; i<arrowArrSize; i++) {
			Arrows[i] = Instantiate(ArrowPrefab, Vector3.zero, Quaternion.identity);
			Arrows[i].SetActive(false);
		}
		
		ArrowInHand.SetActive(false);
		
		MainCamera = heroCamera.cam;
	}
	
	void Update() {
		if (heroCtrl.weaponState == HeroCtrl.WeaponState.Bow && heroCtrl.baseState == HeroCtrl.BaseState.Combat) {
			heroCamera.FpsCamState(true);
			heroCamera.TpsCamState(false);
			heroCamera.OrbitCamState(false);
			isFpsCam = true;
			Crosshair.SetActive(true);
		}
		else if (heroCtrl.weaponState != HeroCtrl.WeaponState.Bow || heroCtrl.baseState != HeroCtrl.BaseState.Combat) {
			if (isFpsCam) {
				heroCamera.FpsCamState(false);
				heroCamera.TpsCamState(true);
				heroCamera.OrbitCamState(false);
				isFpsCam = false;
				Crosshair.SetActive(false);
			}
		}
		
		if (GameConstants.isShootingArrow) {
			// Cleared at once, so one raised flag gives exactly one shot.
			GameConstants.isShootingArrow = false;
			ArrowInHand.SetActive(true);
			StartCoroutine(DeactivateArrow(1.2f));
		}
	}
	
	private System.Collections.IEnumerator DeactivateArrow(float time){
		yield return new WaitForSeconds(time);
		ArrowInHand.SetActive(false);
		Arrows[ind].SetActive(true);
		Arrows[ind].transform.position = target.transform.position;
		Arrows[ind].transform.rotation = target.transform.rotation;
		Arrows[ind].transform.GetComponent<Rigidbody>().velocity = MainCamera.TransformDirection(new Vector3(0, 0, force));
		ind++;
		if(ind >= Arrows.Length) {
			ind = 0;
		}
	}
	
}
