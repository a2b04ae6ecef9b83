/*
 * Shows or hides a menu level entry based on saved progress. Calc numbers the entry LevelNr + nr
 * and hides it when CurrentLevel or maxNr is too low. Otherwise it fills Normal and, only when
 * Normal is Full, HardMode.
 */
using UnityEngine;

public class MenuLevelData : MonoBehaviour {

	public int LevelNr;

	int currentLevelNr;

   

    public LevelNodeInfo Normal;
    public LevelNodeInfo HardMode;

	void Awake(){	

	}

	public void Calc(int nr , int maxNr){

		currentLevelNr = LevelNr + nr;

		int prevLevel = PlayerPrefs.GetInt("CurrentLevel",0); 

		Debug.Log(prevLevel); 

		// For example, entry 3 shows only when CurrentLevel is at least 5, and gets nr 7 and 8.
		if(prevLevel+1 < currentLevelNr*2 || currentLevelNr*2 > maxNr*2){

			gameObject.SetActive(false);   
           
			


			return;
		}
        
		gameObject.SetActive(true);

		Normal.nr = (currentLevelNr*2)+1;
		Normal.TextNrUse = currentLevelNr+1;
		HardMode.nr = Normal.nr+1;

		Normal.Run();

		if(Normal.Full){
			HardMode.gameObject.SetActive(true);
			HardMode.Run();
		}else{
			HardMode.gameObject.SetActive(false);
		}
	}
    

}
