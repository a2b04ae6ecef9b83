/*
 * Shows help text textNr through HelpCameraScreen.obj when the Trigger reports contact and hides
 * it when contact ends. m_Used records that the text is shown, so each call happens only on a
 * change.
 */
using UnityEngine;

public class TriggerShowHelp : MonoBehaviour 
{
	
    private Trigger m_trigger;	
	private bool m_Used = false;
	public int textNr = 0;
		
	// Use this for initialization
	void Start ()
	{
        m_trigger = GetComponent<Trigger>();
	}
	
	// Update is called once per frame
	void Update () 
    {        		
        if (m_trigger.m_Inside )
        {
			if( !m_Used )
			{
			m_Used = true;				
			HelpCameraScreen.obj.SetActive( true, textNr );
			}
        }
		else
		if( m_Used == true)
		{			
			HelpCameraScreen.obj.SetActive( false, textNr );
			m_Used = false;
		}
	}
}
