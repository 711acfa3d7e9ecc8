/*
 * Hides the gate when the player touches it, once the condition for the level stored in
 * PlayerPrefs is met. Level 2 needs the key and exactly four kills, level 4 twelve, and level 5
 * fifteen. In level 6 it always opens.
 */
using UnityEngine;

public class _GateOpen : MonoBehaviour {

	// Use this for initialization
	int level;
	void Start () 
	{
		level = PlayerPrefs.GetInt("level");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter (Collider c)
	{
		if(c.CompareTag("Player") && GameConstants.key1 == true  && level==2 && GameConstants.EnemyCount==4)
        {
        this.gameObject.SetActive(false);
        }
		else if(c.CompareTag("Player") && level==4 && GameConstants.EnemyCount==12)
        {
        this.gameObject.SetActive(false);
        }
		else if(c.CompareTag("Player") && level==5 && GameConstants.EnemyCount==15)
        {
        this.gameObject.SetActive(false);
        }
		else if(c.CompareTag("Player") && level==6)
        {
        this.gameObject.SetActive(false);
        }
	}

}
