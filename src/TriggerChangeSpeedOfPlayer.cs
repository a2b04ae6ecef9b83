/*
 * Changes WorldHelper.player.Speed while the sibling Trigger reports m_Inside.
 */
using UnityEngine;

public class TriggerChangeSpeedOfPlayer : MonoBehaviour 
{
    public Trigger m_trigger;

    public float ChangeValue = 0;
    public bool OneChange = false;
    bool m_Used = false;
	// Use this for initialization
	void Start ()
	{
        m_trigger = GetComponent<Trigger>();
	}
	
	// Update is called once per frame
	void Update () 
    {        
        if (OneChange && m_Used)
            return;

	    if (m_trigger.m_Inside )
        {
            m_Used = true;

            // OneChange adds ChangeValue a single time; otherwise ChangeValue is a per-second
            // rate, so 2 held for 0.5 s inside adds 1.
            if( OneChange )
                WorldHelper.player.Speed += ChangeValue;
            else
                WorldHelper.player.Speed += ChangeValue  * Time.deltaTime;
            
        }
	}
}
