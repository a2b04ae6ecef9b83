/*
 * While the Trigger reports contact, kills the player whenever HittState is 1, which includes the
 * first contact frame, and destroys DestroyObj, which defaults to this object.
 */
using UnityEngine;

public class TriggerKillPlayer : MonoBehaviour 
{
    public Trigger m_trigger;
    public GameObject DestroyObj;

    void Start()
    {
        m_trigger = GetComponent<Trigger>();
        if (DestroyObj == null)
            DestroyObj = gameObject;
    }

    void Update()
    {
        if (m_trigger.m_Inside)
        {
            if (m_trigger.HittState == 1)
            {
                WorldHelper.startLevel.KillPlayer();
            }
            if (DestroyObj != null)
                Destroy(DestroyObj);
        }            
    }
}
