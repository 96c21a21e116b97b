using UnityEngine;

/// <summary>
/// Base for the popup and retry policy of server calls; subclasses decide how waiting, timeout and
/// failure are shown, and read the delays through the properties below.
/// </summary>
public abstract class WebServiceHelper
{
	protected float delayWaiting = .5f;		// popup delay if request take longer than x sec, 0 for nt used
	protected float delayTimeout = 10f;		// popup timeout if request does not reply longer than x sec, 0 for not used
	protected float delayRetry = 5f;		// delay between each retries, this postpone result to next frame
	protected int retryCountOnDelay = 4;	// number of time to retry on delay, -1 to retry infinite, 

	public abstract void ShowWaiting();
	public abstract void ShowTimeout();
	public abstract void ShowRequestFailed(int code);
	public abstract bool IsWaitingPopup();
	public abstract void ClearPopup();
	public abstract void HandleLogicError<TOutput>(TOutput output) 
		where TOutput : class, new();

	public float DelayWaiting { get { return this.delayWaiting; } }
	public float DelayTimeout { get { return this.delayTimeout; } }
	public float DelayRetry { get { return this.delayRetry; } }
	public int RetryCountOnDelay { get { return this.retryCountOnDelay; } }
}

/// <summary>
/// Silent fallback: every hook does nothing and IsWaitingPopup is always false, so calls run with
/// no popups at all.
/// </summary>
public class DefaultWebServiceHelper : WebServiceHelper
{
    public override void ShowWaiting() { }
    public override void ShowTimeout() { }
    public override void ShowRequestFailed(int code) { }
    public override bool IsWaitingPopup() { return false; }
    public override void ClearPopup() { }
	public override void HandleLogicError<TOutput>(TOutput output) { }
}

/// <summary>
/// The game's popups for server calls: the sync-loading panel while a call is slow, a
/// cannot-connect message past the timeout, a confirm box for a failed request and for the
/// server's error code (o_result, shown as its "Error.Server.&lt;code&gt;" string), which the call
/// waits on until the player confirms it.
/// </summary>
public class HodWebServiceHelper : WebServiceHelper
{
	bool waitingConfirm;

	public override void ShowWaiting()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();
	}

	public override void ShowTimeout()
	{
		PanelRoot.Show<UIPanel_Message_WatingDirectHide>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"));
	}

	public override void ShowRequestFailed(int code)
	{
		ClearPopup();
		ShowConfirm(string.Format("{0} ({1})", LocaleString.Find("System.Patch.State.Disconnected"), code));
	}

	public override bool IsWaitingPopup()
	{
		return waitingConfirm;
	}

	public override void ClearPopup()
	{
		if (PanelRoot.Contains<UIPanel_SyncLoading>())
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}
		if (PanelRoot.Contains<UIPanel_Message_WatingDirectHide>())
		{
			PanelRoot.Hide<UIPanel_Message_WatingDirectHide>();
		}
	}

	public override void HandleLogicError<TOutput>(TOutput output)
	{
		// The message classes hold o_result as a property (generated style) or as a field.
		System.Reflection.PropertyInfo property = typeof(TOutput).GetProperty("o_result");
		System.Reflection.FieldInfo field = typeof(TOutput).GetField("o_result");
		object code = property != null ? property.GetValue(output, null) : field != null ? field.GetValue(output) : null;
		Debug.LogError(string.Format("{0} : o_result {1}", typeof(TOutput).Name, code));
		ShowConfirm(LocaleString.Find("Error.Server." + code));
	}

	void ShowConfirm(string message)
	{
		waitingConfirm = true;
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message, delegate { waitingConfirm = false; });
	}
}
