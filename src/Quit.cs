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
		// Quits on button press.
		if( button.State == StateButton.Pressed )
		{
			Application.Quit();
		}
	}
}
