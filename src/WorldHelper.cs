/*
 * Static state shared across scenes: references set by other scripts, such as LO and fead2, along
 * with the player position and the pause flag. Coins persist in PlayerPrefs under TotalC, starting
 * from StartGold 0. Items are kept only in a static dictionary of counts per type.
 */
using UnityEngine;
using System.Collections.Generic;

public static class WorldHelper  {

	public static LevelObjects LO;
  public static Vector3 PlayerPos;

	public static KSkaka skaka;
	public static int LevelPicked = -1;
	public static Dictionary<int, int> items = new Dictionary<int, int>();

	public static EMTransition fead2; 

  public static KartRunner player;
	public static StartLevel startLevel;

	public static bool GamePaused;
	public static ShowCameraSign CameraSign;



  //keep track over gold etc
  static int StartGold = 0;


	public static int GetTotalCoins(){
		return PlayerPrefs.GetInt("TotalC", StartGold);
	}
  
	/// <summary>
	/// For example, with 10 stored, a Change of -3 saves and returns 7.
	/// </summary>
	public static int ChangeCoin(int Change){
		int coins = PlayerPrefs.GetInt("TotalC", StartGold);
    coins += Change;
    PlayerPrefs.SetInt("TotalC", coins);
    return coins;
	}


  //Items

	public static int GetItem(int type){
		if(!items.ContainsKey(type)){
      return 0;
		}else{
			return items[type];
		}
	}

	public static void AddItem(int type, int value){
		if(items.ContainsKey(type)){
			items[type] += value;
		}else{
			items[type] = value;
		}
	}



	  
     

}
