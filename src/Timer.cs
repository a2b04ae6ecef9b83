/*
 * Shows elapsed unpaused time as seconds and hundredths, on the tk2dTextMesh found in Start or on
 * guiText if there is none. Update does nothing while Pause(true) or WorldHelper.GamePaused holds,
 * and Restart zeroes the time and leaves the timer paused.
 */
using UnityEngine;

public class Timer : MonoBehaviour 
{
	tk2dTextMesh text;
	float timer=0;	
	string timeText;
	int m_Seconds =0;
	string m_decimal;
	bool m_paused= false;
    public int Decimals = 100;
	// Use this for initialization
	void Start () 
	{
		text  = GetComponent<tk2dTextMesh>();	
	}
	
	public void Pause(bool set)
	{
		m_paused= set;
	}
	
	public void Restart()
	{
		// The timer stays stopped until Pause(false) is called.
		m_paused = true;
		timer = 0;
	}
	
	public float GetTimer{get{return timer;}}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_paused|| WorldHelper.GamePaused)
			return;
		
		timer += Time.deltaTime;
		m_Seconds = (int)timer;
		
        // With Decimals at 100 and timer at 12.347, this gives 12 seconds and a fraction of 34; a
        // single digit such as 5 is padded to "05".
        m_decimal =  ((int)((timer- m_Seconds)*Decimals)).ToString();
		if(m_decimal.Length == 1)
			m_decimal = "0" + m_decimal;
		
		if(text != null)
		{
			if(m_Seconds<=9)
				text.text = "0" + m_Seconds + ":" + m_decimal ;
			else
				text.text = "" + m_Seconds + ":" + m_decimal ;
		}
		else
		{
			guiText.text = "" + m_Seconds + ":" + m_decimal ;
		}
				
	}
}
