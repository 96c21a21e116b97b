using System.Collections;
using UnityEngine;

/// <summary>
/// Common part of the timed message boxes (slides and lobby notices): the screen registers as T,
/// shows one line of text and hides itself duration seconds after it starts, running the finish
/// callback once hidden. The collider flag decides whether the box blocks touches behind it.
/// </summary>
public abstract class UIPanel_Message_TimedBase<T> : MonoBehaviour where T : MonoBehaviour
{
	public UILabel Label_messageTxt;
	private ShowHidePanel.onEventHandler _onFinishedCallBack;

	[SerializeField]
	private float duration = 1.0f;

	//=-------------------------------------------------------------------------
	protected void Awake()
	{
		PanelRoot.Register<T>(this);
	}
	//=-------------------------------------------------------------------------
	protected void Start()
	{
		StartCoroutine("Coroutine_PopupEvent");
	}

	protected virtual void OnDestroy()
	{
		Label_messageTxt = null;
		_onFinishedCallBack = null;
	}
	//=-------------------------------------------------------------------------
	private IEnumerator Coroutine_PopupEvent()
	{
		yield return new WaitForSeconds(duration);
		PanelRoot.Hide<T>(null, _onFinishedCallBack);
	}

	/// <summary>
	/// Hides at once (the timed hide is dropped) and passes the finish callback to the hide.
	/// </summary>
	protected void HideMessage()
	{
		StopCoroutine("Coroutine_PopupEvent");
		PanelRoot.Hide<T>(null, _onFinishedCallBack);
	}

	//=-------------------------------------------------------------------------
	protected void SetMessage(string i_Msg, ShowHidePanel.onEventHandler onFinishedCallBack, bool i_collider)
	{
		Label_messageTxt.text = i_Msg;

		gameObject.SetActive(true);
		gameObject.GetComponent<BoxCollider>().enabled = i_collider;

		_onFinishedCallBack = onFinishedCallBack;
	}
}
