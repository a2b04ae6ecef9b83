/*
 * Destroys this object in LateUpdate once its sibling Trigger reports m_Inside. Unity carries out
 * the destruction at the end of the frame, so the rest of the method still runs.
 */
using UnityEngine;

public class TriggerDestroy : MonoBehaviour 
{
    private Trigger m_trigger;
    private bool Remove = false;
    private float m_lateTimer = 0.2f;
    void Start()
    {
        m_trigger = GetComponent<Trigger>();
    }
		
    void LateUpdate()
    {
        if (m_trigger.m_Inside)
        {
            Destroy(gameObject);

            if (m_lateTimer > 0)
            {
                m_lateTimer -= Time.deltaTime;
                return;
            }

            if (Remove)
            {                
            }

            Remove = true;
        }
    }			

}
