// Stand-in for the hero controller asset's HeroCamera (not the asset): nothing is rendered; it holds
// the camera that arrows fly along and prints when a camera mode turns on or off.
using System;
using UnityEngine;

public class HeroCamera : MonoBehaviour {
	public Transform cam;
	bool fps, tps = true, orbit;

	public void FpsCamState (bool on) { Set (ref fps, on, "first-person"); }

	public void TpsCamState (bool on) { Set (ref tps, on, "third-person"); }

	public void OrbitCamState (bool on) { Set (ref orbit, on, "orbit"); }

	void Set (ref bool state, bool on, string mode) {
		if (state != on) { Console.WriteLine (name + ": " + mode + " camera " + (on ? "on" : "off")); }
		state = on;
	}
}
