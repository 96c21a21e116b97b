/*
 * Implements IPlatform for the Windows editor, and for the macOS editor through PlatformService,
 * with empty methods and fixed return values. GetMyPhoneNumber and GetXignCodeHash return constant
 * strings, and Vibrate returns true.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// For reflection
using Delegate = System.Delegate;


namespace PlatformServices
{
	class WindowsEditor : MonoBehaviour, IPlatform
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
		/// Opens nothing, so a login started in the editor never reaches OnAuthComplete or
		/// OnAuthError.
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
