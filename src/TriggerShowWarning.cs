using UnityEngine;

public class TriggerShowWarning : MonoBehaviour 
{
    private Trigger m_trigger;
    bool m_Used = false;

    public int signId = 0;
	// Use this for initialization
	void Start ()
	{
        m_trigger = GetComponent<Trigger>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The warning is shown only once per lifetime of this object.
        if( m_Used )
            return;
     
        if (m_trigger.m_Inside )
        {
            m_Used = true;
            WorldHelper.CameraSign.ShowWarning(signId);
        }
	}
}
