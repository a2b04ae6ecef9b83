/*
 * Latches `Triggerd` while 2D trigger contacts continue and drops it 0.15 s after the last
 * `OnTriggerStay2D`, remembering the latest collider in `C`. With `DontUpdate` set the countdown
 * pauses, so a raised flag stays raised.
 */
using UnityEngine;

public class KTriggerCheck : MonoBehaviour 
{
    public bool Triggerd;
    float m_Timer;
    public Collider2D C;
    public bool DontUpdate;
    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (DontUpdate)
            return;

        if (Triggerd)
        {
            m_Timer -= Time.deltaTime;
        }
	}

    void LateUpdate()
    {
        // Clearing happens in LateUpdate, after the countdown in Update, so other scripts' Update
        // calls in the same frame still see the flag.
        if (Triggerd && m_Timer <= 0)
        {
            Triggerd = false;
        }
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        Triggerd = true;
        m_Timer = 0.15f;
        C = collider;
    }
}
