/// <summary>
/// Sliding one-line notice at the bottom of the battle screen (e.g. "quest complete" at the end of
/// a level); it hides itself after a moment.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Notice_Slide", "Anchor_BottomLeft")]
public class UIPanel_Message_Notice_Slide : UIPanel_Message_TimedBase<UIPanel_Message_Notice_Slide>
{
	public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		SetMessage(i_Msg, onFinishedCallBack, i_collider);
	}

	public void ShowLocaleString(string i_stringKey, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowMessage(LocaleString.Find(i_stringKey), onFinishedCallBack, i_collider);
	}
}
