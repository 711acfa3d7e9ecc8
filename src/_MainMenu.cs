/*
 * Runs the main menu: Awake sets the static ad flag that level select checks and prepares banner
 * and interstitial ads, and Start shows the banner. Escape shows the interstitial and the exit
 * dialogue. The button handlers quit, close that dialogue, save a language, open level select or
 * open store pages.
 */
using UnityEngine;

public class _MainMenu : MonoBehaviour {
	public GameObject Exit;
	public static bool Adcheck;
	
	// Use this for initialization
	void Awake () {
		Time.timeScale = 1;
		Adcheck = true;
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopCenter);
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		MoPubAds.showLogs (true);
	}

	void Start(){
		MoPubAds.showBanner ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
			Exit.SetActive (true);
		}
	}
	public void ExitYes(){
		Application.Quit ();
	}
	public void ExitNo(){
		Exit.SetActive (false);
	}

	public void OnLanguage(int i){
		PlayerPrefs.SetInt ("language", i);
	}

	public void OnPlay(){
		Application.LoadLevel ("LevelSelection");
	}
	public void OnRateus(){
		Application.OpenURL ("https://store.example/apps/dev?id=com.example.ninja.game&hl=en");
	}
	public void OnMore(){
		Application.OpenURL ("https://store.example/apps/dev?id=0000000000000000000&hl=en");
	}
}
