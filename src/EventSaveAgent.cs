/*
 * Uploads the event flag bitset to the game web service, one request at a time, from a hidden
 * object kept across scene loads. Initialize records the loaded flags as the saved baseline, and
 * each TrySaveEvent encodes the current flags and skips them if unchanged. While a request runs,
 * newer snapshots only replace latestBase64. A single waiting coroutine then resubmits the newest
 * one after the request ends or after 10 seconds. Failed requests are retried the same way, and
 * repeated failures show an error dialog that quits the game on confirm.
 */
using UnityEngine;
using System.Collections;
using GameKernel;

class EventSaveAgent : MonoBehaviour
{
	private static EventSaveAgent instance = null;
	/// <summary>
	/// Reuses the cached component, then an object named eventSaveAgent, and otherwise creates one.
	/// An object with that name but no component yields null, and callers then do nothing.
	/// </summary>
	private static EventSaveAgent getInstance()
	{
		if (instance != null)
		{
			return instance;
		}
		
		GameObject agentHolder = GameObject.Find("eventSaveAgent");
		if (agentHolder == null)
		{
			agentHolder = new GameObject("eventSaveAgent");
			instance = agentHolder.AddComponent<EventSaveAgent>();
			return instance;
		}
		
		instance = agentHolder.GetComponent<EventSaveAgent>();
		if (instance == null)
		{
			Debug.LogError("invalid agent " + agentHolder.name);
			return null;
		}
		
		return instance;
	}

	public static void Initialize()
	{
		EventSaveAgent agent = EventSaveAgent.getInstance();
		if (agent == null)
		{
			return;
		}
		
		agent.initialize();
	}
	
	public static void TrySaveEvent()
	{
		EventSaveAgent agent = EventSaveAgent.getInstance();
		if (agent == null)
		{
			return;
		}
		
		agent.trySave();
	}
	
	private int retryCount = 0;
	private float? beginSaveTime = null;
	private bool waiting = false;
	private string savedBase64 = string.Empty;
	private string latestBase64 = string.Empty;
	
	private void Awake()
	{
		// Hidden and not saved with the scene; DontDestroyOnLoad keeps the agent and its
		// coroutines alive across scene loads.
		this.hideFlags = HideFlags.HideAndDontSave;
		GameObject.DontDestroyOnLoad(this);
	}
	
	private void OnDestroy()
	{
		// Lets the next call find or create a fresh agent.
		instance = null;
	}

	private void initialize()
	{
		EventManager eventManager = Document.GetClass<EventManager>();
		
		string eventFlag = eventManager.ToBase64();
		this.savedBase64 = eventFlag;
	}
	
	private void trySave()
	{
		EventManager eventManager = Document.GetClass<EventManager>();
		
		string eventFlag = eventManager.ToBase64();
		
		base.StartCoroutine(this.Coroutine_SaveEventFlags(eventFlag));
	}
	
	private IEnumerator Coroutine_SaveEventFlags(string base64)
	{
		if (this.savedBase64 == base64)
		{
			yield break;
		}
		
		// A request is already in flight, so the newer snapshot goes only to the waiter.
		if (this.beginSaveTime != null)
		{
			base.StartCoroutine(this.Coroutine_Waiting(base64));
			yield break;
		}
		
		// The waiter starts before beginSaveTime is set but yields to the end of the frame first.
		// Its loop therefore sees this request running and resubmits afterwards, which is also how
		// failures get retried.
		base.StartCoroutine(this.Coroutine_Waiting(base64));
		
		this.beginSaveTime = Time.realtimeSinceStartup;
		// Post-increment: attempts with counts 0, 1 and 2 proceed, and the fourth attempt without
		// a success shows the error dialog instead.
		if (this.retryCount++ > 2)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Common.ErrorSaveEvent", this.onExitConfirm);
			yield break;
		}
		
		var webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		var result = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_GAME_RECORD_HISTORYFLAGS_U, 
			webFacade.Service.BeginSP_CALL_RAW_GAME, 
			webFacade.Service.EndSP_CALL_RAW_GAME, 
			new i_game_record_historyflags_u()
			{
				i_user_no = Player_Info.instance.User_no,
				i_history_flags = base64,
			});
		yield return result.coroutine;
		
		o_game_record_historyflags_u output = result.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			// Clearing beginSaveTime ends the waiter's loop, which resubmits latestBase64 as a
			// retry; savedBase64 stays unchanged.
			this.beginSaveTime = null;
			yield break;
		}
		
		this.retryCount = 0;
		this.savedBase64 = base64;
		this.beginSaveTime = null;
	}

	private void onExitConfirm()
	{
		LevelFacade.Quit();
	}

	private IEnumerator Coroutine_Waiting(string base64)
	{
		this.latestBase64 = base64;

		// Only one waiter runs; later calls just replace latestBase64, so only the newest snapshot
		// is sent.
		if (this.waiting)
		{
			yield break;
		}
		
		this.waiting = true;
		yield return new WaitForEndOfFrame();

		// Stops waiting after 10 seconds even if the request has not returned, and clears
		// beginSaveTime so a new request can start.
		while (this.beginSaveTime != null)
		{
			float elapsed = Time.realtimeSinceStartup - this.beginSaveTime.Value;
			if (elapsed > 10f)
			{
				break;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		this.beginSaveTime = null;
		this.waiting = false;

		base.StartCoroutine(this.Coroutine_SaveEventFlags(this.latestBase64));
	}
}
