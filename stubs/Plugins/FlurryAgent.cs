// Stand-in for the analytics agent (plugin not available here): writes one console line per call; nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlurryAgent
{
	static FlurryAgent instance;

	public static FlurryAgent Instance
	{
		get
		{
			if (instance == null)
				instance = new FlurryAgent();
			return instance;
		}
	}

	public void onStartSession(string apiKey)
	{
		Debug.Log("Analytics: session started");
	}

	public void logEvent(string eventId)
	{
		Debug.Log("Analytics: event " + eventId);
	}

	public void logEvent(string eventId, Dictionary<string, string> parameters)
	{
		Debug.Log("Analytics: event " + eventId + " {" + string.Join(", ", parameters.Select(pair => pair.Key + "=" + pair.Value)) + "}");
	}

	public void onEndSession()
	{
		Debug.Log("Analytics: session ended");
	}
}
