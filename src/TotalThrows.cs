using UnityEngine;

public class TotalThrows : MonoBehaviour {

	public tk2dTextMesh text;
	
	// Use this for initialization
	void Start () {
		// Same as the coins taken panel, shows 0 until the key is set.
		text.text = PlayerPrefs.GetInt("TotalThrows",0).ToString();
	}
}
