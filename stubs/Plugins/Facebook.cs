// Stand-in for the Facebook sign-in and feed plugin (not available here): signs in at once and "posts" by writing one console line; nothing is sent.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isGameShown);

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	// Null when the call went fine.
	public string Error { get; private set; }

	public string Text { get; private set; }
}

public static class FB
{
	// The project's own loader, in the game assembly, which this assembly cannot reference.
	const string LoaderTypeName = "Facebook.IOSFacebookLoader";

	static Facebook.IFacebook facebook;
	static InitDelegate onInitComplete;
	static HideUnityDelegate onHideUnity;

	public static bool IsLoggedIn
	{
		get { return Current != null && Current.IsLoggedIn; }
	}

	// The implementation the loader handed in; none once its object is gone.
	static Facebook.IFacebook Current
	{
		get
		{
			UnityEngine.Object component = facebook as UnityEngine.Object;
			if (!ReferenceEquals(component, null) && !component)
				facebook = null;
			return facebook;
		}
	}

	// Keeps the callbacks and starts the loader; the loader's Start hands over the implementation and calls its Init.
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		FB.onInitComplete = onInitComplete;
		FB.onHideUnity = onHideUnity;

		new GameObject("FacebookLoader").AddComponent(LoaderTypeName);
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		if (Current == null)
		{
			NotReady(callback);
			return;
		}
		Current.Login(scope, callback);
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource,
		string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		if (Current == null)
		{
			NotReady(callback);
			return;
		}
		Current.Feed(toId, link, linkName, linkCaption, linkDescription, picture, mediaSource, actionName, actionLink, reference, properties, callback);
	}

	static void NotReady(FacebookDelegate callback)
	{
		if (callback != null)
			callback(new FBResult(null, "FB.Init has not finished"));
	}

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract Facebook.IFacebook fb { get; }

		protected void Start()
		{
			FB.facebook = fb;
			FB.facebook.Init(FB.onInitComplete, FB.onHideUnity);
			Destroy(this);
		}
	}
}

namespace Facebook
{
	public interface IFacebook
	{
		bool IsLoggedIn { get; }

		void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity);

		void Login(string scope, FacebookDelegate callback);

		void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource,
		string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback);
	}

	public enum IfNotExist
	{
		AddNew
	}

	public static class FBComponentFactory
	{
		const string GameObjectName = "FacebookPlugin";

		// Finds or creates the one plugin object and returns its T, adding one if it has none.
		public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour
		{
			GameObject pluginObject = GameObject.Find(GameObjectName);
			if (pluginObject == null)
			{
				pluginObject = new GameObject(GameObjectName);
				UnityEngine.Object.DontDestroyOnLoad(pluginObject);
			}

			T component = pluginObject.GetComponent<T>();
			if (component == null)
				component = pluginObject.AddComponent<T>();
			return component;
		}
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
		bool isLoggedIn;

		public bool IsLoggedIn
		{
			get { return isLoggedIn; }
		}

		public void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			if (onInitComplete != null)
				onInitComplete();
		}

		public void Login(string scope, FacebookDelegate callback)
		{
			isLoggedIn = true;
			if (callback != null)
				callback(new FBResult("logged in"));
		}

		public void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource,
		string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
		{
			Debug.Log("Facebook: posted \"" + linkName + "\": " + linkDescription);
			if (callback != null)
				callback(new FBResult("posted"));
		}
	}
}
