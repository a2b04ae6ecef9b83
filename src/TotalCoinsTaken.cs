using UnityEngine;

public class TotalCoinsTaken : MonoBehaviour {
	
	public tk2dTextMesh text;
	
	// Use this for initialization
	void Start () {
		// Reads a counter the menu never writes, so 0 until the key exists.
		text.text = PlayerPrefs.GetInt("TotalCoinsTaken",0).ToString();
	}
}
