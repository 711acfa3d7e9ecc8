/*
 * Number keys load scenes by build index: 0 loads scene 0, 9 loads 1, down to 5, which loads 5.
 * For example, key 7 loads scene 3. The else-if chain acts only on the first matching key.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadLvl : MonoBehaviour {
	
	void Update(){

		if(Input.GetKeyDown("0"))
		{
			
			Application.LoadLevel(0);
		}


		else if(Input.GetKeyDown("9"))
		{
			
			Application.LoadLevel(1);
		}



		else if(Input.GetKeyDown("8"))
		{
			
			Application.LoadLevel(2);
		}



		else if(Input.GetKeyDown("7"))
		{
			
			Application.LoadLevel(3);
		}


		else if(Input.GetKeyDown("6"))
		{
			
			Application.LoadLevel(4);
		}



		else if(Input.GetKeyDown("5"))
		{
			
			Application.LoadLevel(5);
		}
	}
}
