/*
 * Drives the level-select screen from two saved preferences: "lastunlock", how many levels are
 * unlocked, and "level", the zero-based selected level. Awake seeds both before Start uses them to
 * hide locks and highlight the saved choice. OnLevel moves the highlight and saves the choice, and
 * OnLevelSelect then loads the objective scene or shows the unlock dialogue.
 */
using UnityEngine;

public class _LevelSelection : MonoBehaviour {
	public GameObject[] Locks;
	public GameObject[] pressed;
	public GameObject UnlockDialogue;

	// Use this for initialization
	void Awake () {
		Time.timeScale=1;
		// The main menu's Awake sets this flag, so the interstitial shows only after that menu has
		// loaded.
		if (_MainMenu.Adcheck) {
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
		}
		if (!PlayerPrefs.HasKey ("lastunlock")) {
			PlayerPrefs.SetInt ("lastunlock", 1);
		}
		if (!PlayerPrefs.HasKey ("level")){
			PlayerPrefs.SetInt ("level",0);
		}
		
	}


	void Start () {
		
		// With lastunlock at 3, Locks[0] to Locks[2] are hidden.
		for (int i=0; i<PlayerPrefs.GetInt("lastunlock"); i++) {
			Locks[i].SetActive (false);
		}
		pressed [PlayerPrefs.GetInt ("level")].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onBack(){
		Application.LoadLevel ("MainMenu");
	}

	public void OnOkUnlockDialogue(){
		UnlockDialogue.SetActive (false);
	}

	public void OnLevel(int LevelNum){
		for (int i=0; i<8; i++) {
			pressed [i].SetActive (false);
		}
		pressed [LevelNum].SetActive (true);
		PlayerPrefs.SetInt ("level", LevelNum);

	}
	public void OnLevelSelect(){
		int lastunlock = PlayerPrefs.GetInt ("lastunlock");
		int currentLevel = PlayerPrefs.GetInt ("level");
		PlayerPrefs.SetInt ("level", currentLevel);
		// Level N needs lastunlock of at least N+1. With lastunlock 3, levels 0 to 2 load and
		// level 3 opens the unlock dialogue.
		if (currentLevel == 0) {
			Debug.Log("level 1 pressed");
			Application.LoadLevel ("Objective");

		} else if (currentLevel == 1 && lastunlock>=2) {
			Application.LoadLevel ("Objective");
		} 
		else if (currentLevel == 2 && lastunlock>=3) {
			Application.LoadLevel ("Objective");
		} 
		else if (currentLevel == 3 && lastunlock>=4) {
			Application.LoadLevel ("Objective");
		} 
		else if (currentLevel == 4 && lastunlock>=5) {
			Application.LoadLevel ("Objective");
		} 
		else if (currentLevel == 5 && lastunlock>=6) {
			Application.LoadLevel ("Objective");
		} 
		else if (currentLevel == 6 && lastunlock>=7) {
			Application.LoadLevel ("Objective");
		} 
		else if (currentLevel == 7 && lastunlock>=8) {
			Application.LoadLevel ("Objective");
		} 
		else if (currentLevel == 8 && lastunlock>=9) {
			Application.LoadLevel ("Objective");
		} 

		else if (currentLevel == 9 && lastunlock>=10) {
			Application.LoadLevel ("Objective");
		} 
		else {
			UnlockDialogue.SetActive(true);
		}
	}
	

}
