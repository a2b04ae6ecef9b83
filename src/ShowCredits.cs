using UnityEngine;

public class ShowCredits : MonoBehaviour {
	public GameObject Credits;
	public KButton button;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(button.State==StateButton.Pressed){
			Credits.SetActive(!Credits.activeInHierarchy);
		}
		
		// Pressing C wipes every PlayerPrefs key, including coins, owned karts and stars.
		if(Input.GetKeyDown(KeyCode.C)){
			
			PlayerPrefs.DeleteAll();
		}
	}
}
