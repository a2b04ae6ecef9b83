using UnityEngine;

public class Quit : MonoBehaviour 
{
	public KButton button;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Quits on button release.
		if( button.State == KButton.KButtonState.UP )
		{
			Application.Quit();
		}
	}
}
