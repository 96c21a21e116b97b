/*
 * Shows a guild-points-earned message that hides itself after a delay. ShowMessage writes the
 * point count with a localized suffix, sets whether the box collider catches touches and keeps the
 * finish callback. Start begins a coroutine that waits duration seconds and then asks PanelRoot to
 * hide the panel, passing that callback along.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_GuildPoint_Slide", "Anchor_BottomLeft")]
public class UIPanel_Message_GuildPoint_Slide : MonoBehaviour
{
	//=-------------------------------------------------------------------------
	public UILabel Label_messageTxt;
	private ShowHidePanel.onEventHandler _onFinishedCallBack;
	
	[SerializeField]
	private float duration = 1.0f;

	//=-------------------------------------------------------------------------
	protected void Awake()
	{
		PanelRoot.Register<UIPanel_Message_GuildPoint_Slide>(this);
		UndoRoot.StackPanel<UIPanel_Message_GuildPoint_Slide>(this);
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
	//=-------------------------------------------------------------------------
	private IEnumerator Coroutine_PopupEvent()
	{
		yield return new WaitForSeconds(duration);
		// The callback is read only when the wait ends, so it is whatever ShowMessage stored last.
		PanelRoot.Hide<UIPanel_Message_GuildPoint_Slide>(null, _onFinishedCallBack);
	}

	//=-------------------------------------------------------------------------
	public void ShowMessage(int i_point, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		Label_messageTxt.text = i_point.ToString() + LocaleString.Find("Common.Extension.Msg.GetPoint");
		
		gameObject.SetActive(true);
		// When i_collider is false the BoxCollider is disabled, so the panel does not catch
		// touches.
		gameObject.GetComponent<BoxCollider>().enabled = i_collider;
		
		_onFinishedCallBack = onFinishedCallBack;
	}
}
