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
