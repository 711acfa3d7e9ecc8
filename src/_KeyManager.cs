using UnityEngine;

public class _KeyManager : MonoBehaviour {
	public GameObject Lev1key;
	public GameObject Bow;
	public GameObject Ledges;
	public GameObject Enemies;
	public GameObject Climb;
	bool keyCanAppear=true;
	bool bowCanAppear=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each reveal fires once per instance. The key branches share keyCanAppear, so after one
		// of them fires, the others are skipped.
		if(PlayerPrefs.GetInt("level")==0 && GameConstants.EnemyCount==1 &&keyCanAppear){
			Lev1key.SetActive(true);
			keyCanAppear=false;
		}
		else if(PlayerPrefs.GetInt("level")==0 && GameConstants.EnemyCount==3 &&bowCanAppear){
			Bow.SetActive(true);
			bowCanAppear=false;
		}
		else if(GameConstants.EnemyCount==4 && PlayerPrefs.GetInt("level")==2 &&keyCanAppear){
			Lev1key.SetActive(true);
			Bow.SetActive(true);
			keyCanAppear=false;
		}
		else if(GameConstants.EnemyCount==11 &&keyCanAppear){
			Lev1key.SetActive(true);
			keyCanAppear=false;
		}
		else if(GameConstants.EnemyCount==5 && PlayerPrefs.GetInt("level")==5 &&keyCanAppear){
			Lev1key.SetActive(true);
			keyCanAppear=false;
		}

		else if(PlayerPrefs.GetInt ("level")==6 && GameConstants.B1 &&GameConstants.B2){
			Ledges.SetActive(true);
			Enemies.SetActive(true);
			Climb.SetActive(true);
		}
		else if(PlayerPrefs.GetInt ("level")==7 && GameConstants.EnemyCount==5){
			Enemies.SetActive(true);
		}
	}
}
