/*
 * Starts a Flurry session in Start and ends it on quit, pause and destroy, logging an event first
 * on quit and pause.
 */
using UnityEngine;

public class main : MonoBehaviour {
	
	string FLURRY_API = "YOUR_FLURRY_API_KEY";
	void Start () 
	{
		FlurryAgent.Instance.onStartSession(FLURRY_API);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnApplicationQuit()
    {
        Debug.Log("Save");
        FlurryAgent.Instance.logEvent("Game_End");
        FlurryAgent.Instance.onEndSession();
    }
	
	/// <summary>
	/// Unity calls this with true on pause and false on resume, and both cases take this path.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("Paused "+pauseStatus);
        FlurryAgent.Instance.logEvent("Game_Paused");
        FlurryAgent.Instance.onEndSession();
    }
	
	void OnDestroy()
	{
		FlurryAgent.Instance.onEndSession();
	}
}
