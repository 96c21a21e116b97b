using UnityEngine;

/// <summary>
/// "Please wait" box shown while a request or a match is pending; the caller hides it. With the
/// cancel button shown, a click on it closes the box and runs the cancel callback.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Wating", "Anchor_Center")]
public class UIPanel_Message_Wating : MonoBehaviour
{
	public UILabel Label_messageTxt;
	public GameObject Button_Cancel;

	private ShowHidePanel.onEventHandler _onCancelCallBack;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Wating>(this);
	}

	private void OnDestroy()
	{
		Label_messageTxt = null;
		Button_Cancel = null;
		_onCancelCallBack = null;
	}

	public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onCancelCallBack = null, bool i_collider = true, bool i_cancelButton = false)
	{
		Label_messageTxt.text = i_Msg;
		// The collider keeps touches from reaching the screen below.
		gameObject.GetComponent<BoxCollider>().enabled = i_collider;
		Button_Cancel.SetActive(i_cancelButton);
		_onCancelCallBack = onCancelCallBack;
	}

	public void ShowLocaleString(string i_stringKey, ShowHidePanel.onEventHandler onCancelCallBack = null, bool i_collider = true, bool i_cancelButton = false)
	{
		ShowMessage(LocaleString.Find(i_stringKey), onCancelCallBack, i_collider, i_cancelButton);
	}

	private void OnClick_Cancel()
	{
		ShowHidePanel.onEventHandler onCancel = _onCancelCallBack;
		PanelRoot.Hide<UIPanel_Message_Wating>();
		if (onCancel != null)
			onCancel();
	}
}
