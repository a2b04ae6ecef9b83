/*
 * Once the sibling Trigger first reports m_Inside, plays every listed Animation if PlayAnimation
 * is set, or stops them otherwise. After that it never acts again, because m_Used latches.
 */
using UnityEngine;
using System.Collections.Generic;


public class TiggerPlayAnimation : MonoBehaviour 
{
    private Trigger m_trigger;
    bool m_Used = false;

    public List<Animation> animatons;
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
            Debug.Log("play");
            m_Used = true;

	        for( int i=0 ; i < animatons.Count;i++)
			{
				if( PlayAnimation )
				{
				animatons[i].Play();
					Debug.Log("play");
				}
				else
					animatons[i].Stop();
				
			}			
        }
	}

    public bool PlayAnimation = true;
}
