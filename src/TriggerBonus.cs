/*
 * Fires once, when the sibling Trigger first reports m_Inside, giving the player a bonus of this
 * type, value and duration through WorldHelper.player.AddBonus.
 */
using UnityEngine;

public class TriggerBonus : MonoBehaviour 
{
    private Trigger m_trigger;
    bool m_Used = false;

    public int type;
    public float value = 1;
    public float time = 3;
	// Use this for initialization
	void Start ()
	{
        m_trigger = GetComponent<Trigger>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if( m_Used )
            return;
     
        if (m_trigger.m_Inside )
        {
            m_Used = true;
            WorldHelper.player.AddBonus(type, value, time);            
        }
	}
}
