/*
 * Fires once, when the sibling Trigger first reports m_Inside. Type 0 also bumps the
 * "TotalCoinsTaken" count in PlayerPrefs; then the type and value go to WorldHelper.AddItem.
 */
using UnityEngine;

public class TriggerAddItem : MonoBehaviour 
{
    private Trigger m_trigger;
    bool m_Used = false;

    public int type;
    public int value = 1;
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

            if (type == 0)
                PlayerPrefs.SetInt("TotalCoinsTaken", PlayerPrefs.GetInt("TotalCoinsTaken", 0) + 1);

            WorldHelper.AddItem(type, value);
        }
	}
}
