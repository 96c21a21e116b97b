/*
 * Implements IPlatform for iOS with methods that are empty or return fixed values. The phone
 * number and hash methods return fixed non-empty strings, which PlatformService passes through,
 * and Vibrate reports true without doing anything. ReportDeviceToken starts a coroutine that ends
 * at once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// For reflection
using Delegate = System.Delegate;

namespace PlatformServices
{
	class AppleIos : MonoBehaviour, IPlatform
	{
		public void Initialize()
		{
		}

		public void ShowPauseMenu()
		{
		}
		
		public void HidePauseMenu()
		{	
		}
		
		public void TryExit()
		{

		}
		
		public void ReportDeviceToken()
		{
			StartCoroutine(reportDevice());
		}
		
		private IEnumerator reportDevice()
		{
			yield break;
		}

		/// <summary>
		/// No login UI is shown, so neither auth callback in PlatformService fires on this
		/// platform.
		/// </summary>
		public void ShowLoginDialog()
		{

		}

		public string GetMyPhoneNumber()
		{
			return "01000001234";
		}

        public string GetXignCodeHash(string seed)
        {
            return "testHash";
        }

        public bool VIbrate(long milliseconds)
        {
            return true;
        }
        public void SetCaulyUserID(string id)
        {
        }

        public void ReportCaulyAction(string action)
        {
        }

        public void ReportCaulyExecution(string execution)
        {
        }

        public void ShowCaulyOfferwall()
        {
        }
	}
}
