using UnityEngine;

/// <summary>
/// Not a MonoBehaviour, so Unity never calls Update. Only Begin is reachable.
/// </summary>
public class KPingPongTimer {

    float m_speed = 0;
    // Use this for initialization
	public void Begin () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
