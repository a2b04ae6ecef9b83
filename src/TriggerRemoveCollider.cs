/*
 * Once, on the sibling Trigger's first m_Inside, flips the enabled state of every listed
 * EdgeCollider2D, so disabled colliders turn on and enabled ones turn off.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriggerRemoveCollider : MonoBehaviour 
{	
    public Trigger m_trigger;
	
	bool m_Used = false;
	
	public List<EdgeCollider2D> colliders;
	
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
			for( int i=0; i < colliders.Count;i++)			
				colliders[i].enabled = !colliders[i].enabled;
        }		
	}    
}
