// Stand-in for the ads component (plugin not available here): writes one console line per call; no ad is fetched or shown.
using UnityEngine;

public class ChartboostExample : MonoBehaviour
{
	public static ChartboostExample obj;

	void Awake()
	{
		obj = this;
	}

	public void LoadAdd()
	{
		Debug.Log("Ads: load interstitial");
	}

	public void ShowAdd()
	{
		Debug.Log("Ads: show interstitial");
	}

	public void MoreGames()
	{
		Debug.Log("Ads: more games");
	}
}
