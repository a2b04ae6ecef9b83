/*
 * Each frame, combines the Triggerd flags of every KTriggerCheck on this object and its children
 * into m_Inside. When CheckDynamit is set, it also explodes any Dynimit among the triggering
 * colliders. Sibling scripts poll m_Inside and HittState.
 */
using UnityEngine;

public class Trigger : MonoBehaviour 
{
    public int m_CounterTrigger = 0;
    public bool m_Inside = false;
    public bool Once = false;
    public int HittState = 0;
    public bool CheckPlayer = true;
    public bool CheckDynamit = true;
    public KTriggerCheck[] triggers;
    private bool m_triggerd = false;

    private Dynimit isDynamit;

    void Start()
    {
        triggers = GetComponentsInChildren<KTriggerCheck>();
    }
		
	void Update () 
	{
        // With Once set, the first contact latches m_Inside true for good.
        if (Once == true && m_Inside)
            return;

        m_triggerd = false;
        for (int i = 0; i < triggers.Length; i++)
        {            
            if (triggers[i].Triggerd)
            {
                if (CheckDynamit)
                {
                    isDynamit = (Dynimit)triggers[i].C.gameObject.GetComponent(typeof(Dynimit));
                    if (isDynamit)
                        isDynamit.Explode();
                }
                m_triggerd = true;
            }
        }
        if (m_triggerd == false)
        {
            m_Inside = false;            
        }
	    else
	    {
          
            // HittState goes from 0 to 1 on the first triggered frame, then alternates 2, 1, 2 on
            // each frame contact continues; it isn't reset when contact ends.
            if (HittState == 1)            
                HittState = 2;            
            else
                HittState = 1;
           
            m_Inside = true;
	 
	    }
	}		
}
