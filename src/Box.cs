/*
 * Destroys this object once something enters its 2D trigger. If a Dynimit entered, it explodes;
 * otherwise, if a KartRunner entered, the player is killed.
 */
using UnityEngine;

public class Box : MonoBehaviour 
{
    private Trigger m_trigger;
    private bool Destroythis = false;
    void Start()
    {
        m_trigger = GetComponent<Trigger>();
    }

    void Update()
    {      
    }

    void LateUpdate()
    {
        // Destruction is deferred to LateUpdate, so it happens after this frame's Updates.
        if (Destroythis)
            Destroy(gameObject);

    }		

    void OnTriggerEnter2D(Collider2D C)
    {
        // Stops a second collider arriving in the same frame from acting again.
        if (Destroythis)
            return;

        Destroythis = true;

        Dynimit d = C.GetComponent<Dynimit>();
        if( d != null )
        {
            d.Explode();
        }
        else
        {
            KartRunner p = C.GetComponent<KartRunner>();
            if (p != null)
            {
                WorldHelper.startLevel.KillPlayer();
            }
        }
        if (m_trigger != null)
        {
        }

    }
	
}
