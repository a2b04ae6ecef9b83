/*
 * Runs the Facebook share flow behind the share button. Start initialises the SDK; a press sets
 * actionNR to 1 and logs in if needed. A successful login, or an earlier one in this session,
 * leads to Action, which posts a feed story built from the Feed fields. The feed Callback pays 10
 * coins when Action marked the post with moreDaimonds 5, and stores today's day count so the bonus
 * is not paid again that day.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacebookChare : MonoBehaviour
{
	public KButton share;

	private string debugText = "lllllllllllll";

	private bool isInit;

	private bool LoggedIn;

	private int actionNR;

	private int moreDaimonds;

	private bool IncludeFeedProperties;

	private string FeedToId = string.Empty;

	private string FeedLink = "https://www.facebook.com/games/?app_id=YOUR_FACEBOOK_APP_ID&pnref=story";

	private string FeedLinkName = "TNT Kart";

	private string FeedLinkCaption = "TNT Kart";

	private string FeedLinkDescription = "Help the miner get all the gold with TNT";

	private string FeedPicture = string.Empty;

	private string FeedMediaSource = string.Empty;

	private string FeedActionName = string.Empty;

	private string FeedActionLink = string.Empty;

	private string FeedReference = string.Empty;

	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();

	public string FriendSelectorTitle = "Dragon Steve";

	public string FriendSelectorMessage = "I am playing Dragon Steve, check it out on Google Play http://games.example/dragon-steve/ and help me get Steve home";

	public string FriendSelectorFilters = "[\"all\",\"app_users\",\"app_non_users\"]";

	public string FriendSelectorData = "{}";

	public string FriendSelectorExcludeIds = string.Empty;

	public string FriendSelectorMax = string.Empty;

	public Texture2D texture;

	private void Start()
	{
		CallFBInit();
	}

	private void CallFBLogin()
	{
		// LoggedIn is set only by a successful LoginCallback, so the first press in a session
		// always goes through FB.Login, even if the SDK already reports a session.
		if (LoggedIn)
		{
			Debug.Log("loggad in");
			Action();
		}
		else
		{
			FB.Login("email,publish_actions", LoginCallback);
		}
	}

	private void CallFBInit()
	{
		FB.Init(OnInitComplete, OnHideUnity);
	}

	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}

	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
		debugText = "FB.Init completed: Is user logged in? " + FB.IsLoggedIn;
	}

	private void LoginCallback(FBResult result)
	{
		// An error, a login that ended without a session, and success are told apart here; only
		// success records LoggedIn and continues to Action.
		if (result.Error != null)
		{
			debugText = result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			debugText = "no no no";
		}
		else
		{
			debugText = "yes yes yes";
			LoggedIn = true;
			Action();
		}
	}

	/// <summary>
	/// actionNR 1 awards the daily bonus only when the stored "today" day differs from today's day
	/// count.
	/// </summary>
	private void Action()
	{
		if (actionNR == 0)
		{
			CallAppRequestAsFriendSelector();
			moreDaimonds = 0;
		}
		if (actionNR == 1)
		{
			FeedLinkDescription = "I am playing TNT Kart, check it out on Google Play and help me get all gold!";
			moreDaimonds = 0;
			// Days since 0001-01-01, so the same day of a later month is a new day.
			if (PlayerPrefs.GetInt("today", -1) != DateTime.Now.Subtract(DateTime.MinValue).Days)
			{
				// The value 5 is only a marker read by Callback; the reward paid there is 10
				// coins.
				moreDaimonds = 5;
			}
			Debug.Log(DateTime.Now.Day);
			CallFBFeed();
		}
		// moreDaimonds 2 matches no branch in Callback, so a post made this way pays nothing.
		if (actionNR == 2)
		{
			moreDaimonds = 2;
			CallFBFeed();
		}
	}

	private void CallFBFeed()
	{
		// The post is made with a null properties dictionary.
		FeedProperties = null;
		FB.Feed(FeedToId, FeedLink, FeedLinkName, FeedLinkCaption, FeedLinkDescription, FeedPicture, FeedMediaSource, FeedActionName, FeedActionLink, FeedReference, FeedProperties, Callback);
	}

	private void CallAppRequestAsFriendSelector()
	{
	}

	private void Callback(FBResult result)
	{
		// On an error, neither the day is stored nor coins are paid, so a later share on the same
		// day can still earn the bonus.
		if (!string.IsNullOrEmpty(result.Error))
		{
			return;
		}
		Debug.Log("Done");
		Debug.Log(result.Text);
		if (moreDaimonds == 5)
		{
			// Stores the same day count that Action compares against: a share on day 738000 stores
			// 738000, and any later share on that day leaves moreDaimonds at 0.
			PlayerPrefs.SetInt("today", DateTime.Now.Subtract(DateTime.MinValue).Days);
			WorldHelper.ChangeCoin(10);
			MinerTip.Instance.New = true;
			FlurryAgent.Instance.logEvent("Facebook_GetGold");
		}
	}

	private void Update()
	{
		// debugText is overwritten every frame, so messages set by the callbacks last only until
		// the next Update.
		debugText = "Logged in " + FB.IsLoggedIn;
		if (share.State == StateButton.Pressed)
		{
			Debug.Log("FacebookShare");
			actionNR = 1;
			CallFBLogin();
		}
	}
}
