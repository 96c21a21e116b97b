/*
 * Implements IPlatform on Android by calling into the current Unity activity's Java object through
 * JNI. Initialize caches the UnityPlayer class and its currentActivity, so it must run before any
 * method that calls through currentActivity. It also registers a handler for the cloud messaging
 * registration event and initializes that service with the sender ID.
 */
using UnityEngine;
using System;
using System.Collections;
using Delegate = System.Delegate;

// for reflection

namespace PlatformServices
{
	class Android : MonoBehaviour, IPlatform
	{
		public const string senderID = "YOUR_GCM_SENDER_ID";
		
		private AndroidJavaClass unityPlayer;
		private AndroidJavaObject currentActivity;
		public void Initialize()
		{
			// Turns on JNI helper debug logging for every call made through these wrappers.
			AndroidJNIHelper.debug = true;
			
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			// The listener is added before init, so it is already in place when the service
			// starts.
			Singletone<GoogleCloudMessageService>.instance.addEventListener("cloud_message_service_registration_recived",OnRegistration);
			Singletone<GoogleCloudMessageService>.instance.init(senderID);
		}
		
		private void OnRegistration (UnionAssets.FLE.CEvent e) {
		}

		public void ShowPauseMenu()
		{
		}
		
		public void HidePauseMenu()
		{	
		}
		
		public void TryExit()
		{
			Debug.Log ("Called TryExit.Quit" );

			Application.Quit();
		}
		
		public void ReportDeviceToken()
		{
			StartCoroutine(reportDevice());
		}
		
		private IEnumerator reportDevice()
		{
			yield break;
		}

		public void ShowLoginDialog()
		{
			currentActivity.Call("ShowLoginDialog");
		}

		/// <summary>
		/// Calls a static Java method on the activity's class, whereas the login, vibrate and Cauly
		/// calls use instance methods.
		/// </summary>
		public string GetXignCodeHash(string seed)
		{
			return currentActivity.CallStatic<string>("getXignCodeHash",seed);
		}
		
		public string GetMyPhoneNumber()
		{
			return currentActivity.CallStatic<string>("getMyPhoneNumber");
		}



        public bool VIbrate(long milliseconds)
        {
            // Passes the duration as a Java long and returns the boolean that the Java method
            // gives back.
            return currentActivity.Call<bool>("Vibrate", milliseconds);
        }

        public void SetCaulyUserID(string id)
        {
            currentActivity.Call("SetCaulyUserID", id);
        }

        public void ReportCaulyAction(string action)
        {
            currentActivity.Call("ReportCaulyAction", action);
        }

        public void ReportCaulyExecution(string execution)
        {
            currentActivity.Call("ReportCaulyExecution", execution);
        }

        public void ShowCaulyOfferwall()
        {
            currentActivity.Call("ShowCaulyOfferwall");
        }
	}
}
