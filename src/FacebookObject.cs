// FacebookObject.cs

using UnityEngine;
using Facebook;

public class FacebookObject : MonoBehaviour {
	
	static FacebookObject _instance = null;
	public static FacebookObject instance
	{
		get
		{
			return _instance;
		}
	}
	
	void Awake()
	{
		// Keeps the most recently awakened component as the instance and survives scene loads.
		// Init is skipped if the SDK already reports that it is initialized.
		_instance= this;
		DontDestroyOnLoad(gameObject);
		
		if (!FB.IsInitialized)
		{
            CallFBInit();
		}
	}
	
	void Destroy()
	{
		CallFBLogout();
	}
	
	void CallFBInit()
	{
		FB.Init(OnInitComplete, OnHideUnity); 
	}

	void CallFBLogin()
	{
		// Requests these permissions as one comma-separated list; the result arrives in
		// LoginCallback.
		FB.Login("public_profile,email,user_friends", LoginCallback);
	}

	void OnInitComplete()
	{
		// Logs an app activation once initialization has finished.
		FB.ActivateApp();
	}

	void OnHideUnity(bool isGameShown)
	{
	}

	void CallFBLogout()
	{
		FB.Logout();
	}
	
	void LoginCallback(FBResult result) 
	{
		if (result.Error != null)
		{
			return;
		}

		if(!FB.IsLoggedIn)
		{
		}
	}
	
}
