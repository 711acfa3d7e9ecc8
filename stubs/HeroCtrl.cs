// Stand-in for the hero controller asset's HeroCtrl (not the asset): no movement or animation; key
// "b" draws the bow or puts it away, key "f" with the bow drawn asks ArrowShootingScript for an arrow.
using UnityEngine;

public class HeroCtrl : MonoBehaviour {
	public enum WeaponState { None, Bow }
	public enum BaseState { None, Combat }

	public WeaponState weaponState;
	public BaseState baseState;

	void Update () {
		if (Input.GetKeyDown ("b")) {
			bool draw = weaponState != WeaponState.Bow;
			weaponState = draw ? WeaponState.Bow : WeaponState.None;
			baseState = draw ? BaseState.Combat : BaseState.None;
		}
		if (Input.GetKeyDown ("f") && weaponState == WeaponState.Bow) {
			GameConstants.isShootingArrow = true;
		}
	}
}
