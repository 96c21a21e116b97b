/*
 * Keeps one persistent object, found by name, that reacts when the app resumes and
 * SystemValue.publisher is "beldetix": it hides any open service-status exit panel, refreshes the
 * XignCode data, checks its hash with the server, then shows the service-status exit panel and
 * waits on it. isDoing stays true while this sequence runs.
 */
using System;
using System.Collections;
using ProtocolPhoton;
using UnityEngine;

internal class CheckServiceStatusObject : MonoBehaviour
{
	public bool isDoing { get; protected set; }
	
	public static void Create()
	{
		// Create does nothing when an object with this name already exists, so repeated calls
		// still make only one.
		GameObject autoCheckingServiceStatus = GameObject.Find("CheckServiceStatusObject");
		if (null != autoCheckingServiceStatus)
		{
			return;
		}
		
		autoCheckingServiceStatus = new GameObject("CheckServiceStatusObject");
		autoCheckingServiceStatus.AddComponent<CheckServiceStatusObject>();
	}

	void Start()
	{
		GameObject.DontDestroyOnLoad(gameObject);
	}

	void OnApplicationPause(bool i_isPause)
	{
		if (false == i_isPause)
		{
			if("beldetix" == SystemValue.publisher)
			{
				// StopAllCoroutines ends any running sequence before it reaches its final reset,
				// so the flag is cleared here first.
				this.isDoing = false;
				this.StopAllCoroutines();
				this.StartCoroutine(this.Coroutine_CheckServiceStatus_beldetix());
			}
		}
	}

	IEnumerator Coroutine_CheckServiceStatus_beldetix()
	{
		if(this.isDoing == true)
		{
			yield break;
		}
		
		if(PanelRoot.Contains<UIPanel_ServiceStatusExit>() == true)
		{
			PanelRoot.Hide<UIPanel_ServiceStatusExit>();
			yield return new WaitForEndOfFrame();			
		}

		this.isDoing = true;

		// Each yield on StartCoroutine waits for that nested coroutine to finish, so the steps run
		// strictly in order.
		yield return this.StartCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		yield return this.StartCoroutine(this.Coroutine_CheckXignCode());
		
		UIPanel_ServiceStatusExit panel = PanelRoot.Show<UIPanel_ServiceStatusExit>();
		yield return this.StartCoroutine(panel.Coroutine_ServiceStatusExit_beldetix());
		
		this.isDoing = false;
	}
	
	IEnumerator Coroutine_CheckXignCode()
	{
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		
		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
		webFacade.Service.EShdValue = CryptoFacade._header;


		CryptoFacade.serviceMethod<o_ck_xc2, i_ck_xc> xcVal = webFacade.Service.XcVal2;


		CryptoFacade.encryptServiceMethod encryptCallMethod = webFacade.Service.BeginSP_CALL_RAW;
		CryptoFacade.encryptServiceMethodEnd endEncryptCallMethod = webFacade.Service.EndSP_CALL_RAW;

		
		i_ck_xc arg = new i_ck_xc();
		arg.un = Player_Info.instance.User_no;
		arg.h = hash;
		CoroutineExention.Coroutine<o_ck_xc2> arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, xcVal, encryptCallMethod, endEncryptCallMethod, arg);
		yield return arEncrypt.coroutine;
		
		
		o_ck_xc2 output = arEncrypt.Value;
		// Only a result of 1 shows the hack-exit panel, and the check then waits until that panel
		// reports done; any other result returns at once.
		if(output.o_result == 1)
		{
			UIPanel_HackExit panel = PanelRoot.Show<UIPanel_HackExit>();
			while(panel.isDone == false)
			{
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
