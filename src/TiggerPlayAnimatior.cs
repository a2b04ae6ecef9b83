/*
 * Once the sibling Trigger first reports m_Inside, sets every listed Animator's enabled flag to
 * PlayAnimation, then stops checking because m_Used latches.
 */
using UnityEngine;
using System.Collections.Generic;


public class TiggerPlayAnimatior : MonoBehaviour 
{
    private Trigger m_trigger;
    bool m_Used = false;

    public List<Animator> animators;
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

	        for( int i=0 ; i < animators.Count;i++)
			{
				
				if( PlayAnimation )
				   animators[i].enabled = true;
				else
					animators[i].enabled = false;
			}			
        }
	}

    public bool PlayAnimation = true;
}
