using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnionAssets.FLE;
using System;
using System.IO;

namespace Markets
{
	public class GooglePlay : MonoBehaviour 
	{
		public delegate void delegateOnInAppPurchased(string sku, string develop_payload, string orderId, string purchaseData, string signature, string price);
		public delegate void delegateOnInAppConsumed(string sku);

	#if UNITY_ANDROID
		public	const	string	base64EncodedPublicKey	= @"YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		private AndroidJavaClass	unityPlayer;
		private AndroidJavaObject	currentActivity;


		private delegateOnInAppPurchased inappPurchased;
		private delegateOnInAppConsumed inappConsumed;
		#endif

		public void Initialize()
		{
		#if UNITY_ANDROID
			AndroidJNIHelper.debug = true;
			unityPlayer		= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_product_purchased",			new DataEventHandlerFunction (OnProductPurchased));
			Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_product_consumed",			new DataEventHandlerFunction (OnProductConsumed));
			Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_billing_setup_finished",		new DataEventHandlerFunction (OnBillingConnected));

			Singletone<AndroidInAppPurchaseManager>.instance.loadStore (base64EncodedPublicKey);
			#endif
		}

		public IEnumerator Coroutine_RegisterDeviceInfo(long user_no)
		{
			WebServiceFacade<Device> webFacade = new WebServiceFacade<Device>();
			i_user_device_r ard = new i_user_device_r ();
			ard.i_user_no = user_no;

			IAsyncResult arDeviceR = webFacade.Service.BeginP_USER_DEVICE_R (ard, null, null);
			yield return RootScript.WaitWebService (arDeviceR);
			o_user_device_r resultRead = webFacade.Service.EndP_USER_DEVICE_R (arDeviceR);

			if(resultRead == null) {
				Debug.LogError("EndP_USER_DEVICE_R result is null");
				yield break;
			}
			Debug.Log(string.Format("Coroutine_RegisterDeviceInfo {0}", Singletone<GoogleCloudMessageService>.instance.getAdvertisingId));

			if(resultRead.o_result != 0)
			{
				if(resultRead.o_result == 210070002)
				{
					i_user_device_c arg = new i_user_device_c();
					arg.i_user_no = user_no;
					arg.i_d_type = "G";
					arg.i_registration_id = Singletone<GoogleCloudMessageService>.instance.registrationId;
					arg.i_ad_id = Singletone<GoogleCloudMessageService>.instance.getAdvertisingId;
					IAsyncResult arDeviceC = webFacade.Service.BeginP_USER_DEVICE_C(arg, null, null);
					yield return RootScript.WaitWebService (arDeviceC);
					o_user_device_c result = webFacade.Service.EndP_USER_DEVICE_C (arDeviceC);
					
					if(result == null)
						yield break;
					
					if(result.o_result != 0)
						Debug.Log("EndP_USER_DEVICE_C Error " + result.o_result);
				}
				else {
					Debug.LogError("EndP_USER_DEVICE_C Unkonwn error " + resultRead.o_result);
				}
				yield break;
			}

			GameOption.PushAlarmFlags = resultRead.o_push_alarm;
			GameOption.SmsAlarmFlags = resultRead.o_sms_alarm;

			if( string.IsNullOrEmpty(Singletone<GoogleCloudMessageService>.instance.registrationId) )
			{
				yield break;
			}

			string registerd_token = resultRead.o_device_token;
			string ad_id = resultRead.o_ad_id;

			if(string.IsNullOrEmpty(registerd_token))
				registerd_token = string.Empty;

			if(string.IsNullOrEmpty(ad_id))
				ad_id = string.Empty;


			if(string.Equals(Singletone<GoogleCloudMessageService>.instance.registrationId, registerd_token ) && string.Equals(Singletone<GoogleCloudMessageService>.instance.getAdvertisingId, ad_id))
			{
				yield break;
			}
			
			WebServiceFacade<Device> webFacadeUpdate = new WebServiceFacade<Device>();
			i_user_device_u argUpdate = new i_user_device_u();
			argUpdate.i_user_no = user_no;
			argUpdate.i_d_type = "G";
			argUpdate.i_registration_id = Singletone<GoogleCloudMessageService>.instance.registrationId;
			argUpdate.i_push_alarm = resultRead.o_push_alarm;
			argUpdate.i_sms_alarm = resultRead.o_sms_alarm;
			argUpdate.i_ad_id = Singletone<GoogleCloudMessageService>.instance.getAdvertisingId;
			IAsyncResult arDeviceU = webFacadeUpdate.Service.BeginP_USER_DEVICE_U (argUpdate, null, null);
			yield return RootScript.WaitWebService (arDeviceU);
			o_user_device_u resultUpdate = webFacadeUpdate.Service.EndP_USER_DEVICE_U (arDeviceU);
			
			if(resultUpdate == null)
				yield break;
			if(resultUpdate.o_result != 0) 
			{
				Debug.Log(string.Format("P_GCM_DEVICE_U Error {0}", resultUpdate.o_result));
			}
		}

		public IEnumerator Coroutine_UpdateDeviceInfo(long user_no, sbyte push_alarm, sbyte sms_alarm)
		{
			WebServiceFacade<Device> webFacadeUpdate = new WebServiceFacade<Device>();
			i_user_device_u argUpdate = new i_user_device_u();
			argUpdate.i_user_no = user_no;
			argUpdate.i_d_type = "G";
			argUpdate.i_registration_id = Singletone<GoogleCloudMessageService>.instance.registrationId;
			argUpdate.i_ad_id = Singletone<GoogleCloudMessageService>.instance.getAdvertisingId;
			argUpdate.i_push_alarm = push_alarm;
			argUpdate.i_sms_alarm = sms_alarm;

			IAsyncResult arDeviceU = webFacadeUpdate.Service.BeginP_USER_DEVICE_U (argUpdate, null, null);
			yield return RootScript.WaitWebService (arDeviceU);
			o_user_device_u resultUpdate = webFacadeUpdate.Service.EndP_USER_DEVICE_U (arDeviceU);
			
			if(resultUpdate == null)
				yield break;
			if(resultUpdate.o_result != 0) 
			{
				Debug.Log(string.Format("P_GCM_DEVICE_U Error {0}", resultUpdate.o_result));
			}
		}



	#if UNITY_ANDROID

		public void InAppBuyItem(string strItemId, string tran_no, delegateOnInAppPurchased InAppPurchased )
		{
			inappPurchased = InAppPurchased;

			Debug.Log(string.Format("InAppBuyItem : {0}", strItemId));
			Singletone<AndroidInAppPurchaseManager>.instance.purchase(strItemId, tran_no);
		}

		public void InAppConsumeItem(string strItemId, delegateOnInAppConsumed InAppConsumed)
		{
			inappConsumed = InAppConsumed;
			Singletone<AndroidInAppPurchaseManager>.instance.consume(strItemId);
		}

		public GooglePurchaseTemplate[] CheckRemainInAppPurchased()
		{
			return Singletone<AndroidInAppPurchaseManager>.instance.inventory.purchases.ToArray();
		}

		void OnProductPurchased (CEvent e) 
		{
			BillingResult result = e.data as BillingResult;
			
			if(result.isSuccess) {
				if(inappPurchased != null)
					inappPurchased(result.purchase.SKU, result.purchase.developerPayload, result.purchase.orderId, result.purchase.purchaseData, result.purchase.signature, result.purchase.price);
			}
			else
			{
				if(result.response == -1005) //사용자에 의한 취소
				{
					string szMessage = LocaleString.Find("Shop.CancelPurchase");
					Debug.Log(result.message);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( string.Format("{0}", szMessage), OnButton_Click);
				}
				else
				{
					string szMessage = LocaleString.Find("Shop.FailPurchase");
					Debug.Log(result.message);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( string.Format("{0}", szMessage), null);
				}
			}

			Debug.Log("Purchased Response: " + result.response.ToString() + " " + result.message); 
		}

		private void OnButton_Click()
		{
			if( PanelRoot.Contains<Panel_PopupShop>())
			{
			}
		}
		
		void OnProductConsumed (CEvent e) 
		{
			BillingResult result = e.data as BillingResult;
			
			if(result.isSuccess) {
				if(inappConsumed != null) 
					inappConsumed(result.purchase.SKU);
			} 
			else {
				Debug.Log("GooglePlay Consume Failed");
			}
			
			Debug.Log("Cousume Response: " + result.response.ToString() + " " + result.message); 
		}

		static void OnBillingConnected(CEvent e) 
		{
			BillingResult result = e.data as BillingResult;

			Singletone<AndroidInAppPurchaseManager>.instance.removeEventListener ("on_billing_setup_finished", new DataEventHandlerFunction (OnBillingConnected));
			
			if(result.isSuccess) 
			{
				Singletone<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
				Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_retrieve_produc_finished",		new DataEventHandlerFunction (OnRetriveProductsFinised));
			}
			else
			{
				AndroidMessage.Create("Billing Connection Failed", result.response.ToString() + " " + result.message );
			}
			
			Debug.Log("Connection Response: " + result.response.ToString() + " " + result.message);
		}


		static void OnRetriveProductsFinised(CEvent e) 
		{
			BillingResult result = e.data as BillingResult;
			Singletone<AndroidInAppPurchaseManager>.instance.removeEventListener ("on_retrieve_produc_finished", new DataEventHandlerFunction (OnRetriveProductsFinised));
			
			if(result.isSuccess) {
				Debug.Log("RetriveProducts Success: " + result.response.ToString() + " " + result.message);
			}
			else
			{
				AndroidMessage.Create("RetriveProducts Response", result.response.ToString() + " " + result.message); 
			}
			
			foreach(GooglePurchaseTemplate product in Singletone<AndroidInAppPurchaseManager>.instance.inventory.purchases)
			{
				Debug.Log(string.Format("RetriveProducts Response sku {0} {1} {2} {3} {4}", product.SKU, product.orderId, product.packageName, product.developerPayload, product.price) );
			}
		}

	#endif
	}
}
