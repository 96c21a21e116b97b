/*
 * Shows a notice that hides itself after duration seconds or earlier when OnClickHide runs. Both
 * paths hide through PanelRoot with the callback stored by ShowMessage. The box collider can be
 * turned off so the notice does not catch touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Notice", "Anchor_Center")]
public class UIPanel_Message_Notice : MonoBehaviour
{
	//=-------------------------------------------------------------------------
	public UILabel	Label_messageTxt;
	private ShowHidePanel.onEventHandler _onFinishedCallBack;
	
	/// <summary>
	/// Seconds the notice stays up; it is read once, when Start begins the wait.
	/// </summary>
	[SerializeField]
	public float duration = 1.0f;

	//=-------------------------------------------------------------------------
	protected void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Notice>(this);
    }
	//=-------------------------------------------------------------------------
	protected void Start()
	{
		StartCoroutine(Coroutine_PopupEvent());
	}
	
	protected void OnDestroy()
	{
		Label_messageTxt = null;
		_onFinishedCallBack = null;
	}

	/// <summary>
	/// Hides at once, passing the stored finish callback to PanelRoot.
	/// </summary>
	protected void OnClickHide()
	{
		StopCoroutine("Coroutine_PopupEvent");

		PanelRoot.Hide<UIPanel_Message_Notice>(null, _onFinishedCallBack);
	}

	//=-------------------------------------------------------------------------
	private IEnumerator Coroutine_PopupEvent()
	{
		yield return new WaitForSeconds(duration);
		PanelRoot.Hide<UIPanel_Message_Notice>(null, _onFinishedCallBack);
	}

	//=-------------------------------------------------------------------------
	public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		Label_messageTxt.text = i_Msg;
		
		gameObject.SetActive(true);
		// When i_collider is false the BoxCollider is disabled, so the panel does not catch
		// touches.
		gameObject.GetComponent<BoxCollider>().enabled = i_collider;
		
		// Read when either hide path runs, so the last value stored here is the one passed on.
		_onFinishedCallBack = onFinishedCallBack;
	}
	
	public void ShowLocaleString(string i_stringKey, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowMessage(LocaleString.Find(i_stringKey), onFinishedCallBack, i_collider);
	}
}
