/*
 * Runs a level's pause, complete and fail flow. Pause and both end screens freeze time with
 * Time.timeScale 0, show one of three dialogs, and swap the camera's music for a result clip. The
 * button handlers resume or leave by loading scenes by name. LevelComplete also records progress
 * in PlayerPrefs. An interstitial ad is shown at either end and when leaving from pause.
 */
using UnityEngine;

public class _GPManager : MonoBehaviour {
	
	public GameObject PauseDialog;
	public GameObject CompleteDialog;
	public GameObject FailedDialog;
	
	AudioSource source;
	public AudioClip GP,LC,LF;
	
	// Use this for initialization
	void Start () {
		// Needed because the end and pause screens load scenes with timeScale still 0, and
		// timeScale carries across scene loads.
		Time.timeScale = 1;
		MoPubAds.hideBanner ();
		source = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <AudioSource> ();
		source.clip = GP;
		source.Play ();
		PauseDialog.SetActive(false);
		CompleteDialog.SetActive(false);
		FailedDialog.SetActive(false);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnPause(){
		
		Time.timeScale = 0;
		PauseDialog.SetActive(true);
	}
	
	public void OnResume(){
		
		Time.timeScale = 1;
		PauseDialog.SetActive(false);
	}

	public void OnPauseRestart()
    {
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Application.LoadLevel("Objective");
    }

	public void OnPauseMain()
    {
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Application.LoadLevel("MainMenu");
    }
	
	public void OnLevelNext(){
		_MainMenu.Adcheck = false;
		Application.LoadLevel ("LevelSelection");
	}

	public void OnLevelRestart()
    {
		Application.LoadLevel("Objective");
    }

	public void OnLevelMain()
    {
		Application.LoadLevel("MainMenu");
    }

	public void LevelComplete()
	{
		Time.timeScale = 0;
		source.Stop ();
		source.PlayOneShot (LC);
		CompleteDialog.SetActive (true);
		
		
		// Unlocks the level after the one just beaten by raising lastunlock to level+2 if it is
		// lower. For example, completing level 3 with lastunlock 4 stores 5. Levels above 6 change
		// nothing.
		if(PlayerPrefs.GetInt ("lastunlock") < PlayerPrefs.GetInt ("level") + 2) 
		{ 
			if(PlayerPrefs.GetInt ("level")== 0) { PlayerPrefs.SetInt ("lastunlock",2);}
			else if(PlayerPrefs.GetInt ("level")== 1) { PlayerPrefs.SetInt ("lastunlock",3);}
			else if(PlayerPrefs.GetInt ("level")== 2) { PlayerPrefs.SetInt ("lastunlock",4);}
			else if(PlayerPrefs.GetInt ("level")== 3) { PlayerPrefs.SetInt ("lastunlock",5);}
			else if(PlayerPrefs.GetInt ("level")== 4) { PlayerPrefs.SetInt ("lastunlock",6);}
			else if(PlayerPrefs.GetInt ("level")== 5) { PlayerPrefs.SetInt ("lastunlock",7);}
			else if(PlayerPrefs.GetInt ("level")== 6) { PlayerPrefs.SetInt ("lastunlock",8);}
		}
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	
	public void LevelFail()
	{
		Time.timeScale = 0;
		source.Stop ();
		source.PlayOneShot (LF);
		FailedDialog.SetActive (true);
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Debug.Log(" failed called");
	}

}
