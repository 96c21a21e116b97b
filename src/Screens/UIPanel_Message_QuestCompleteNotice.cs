/// <summary>
/// Lobby notice that a quest was completed; it hides after a moment or when tapped.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_QuestCompleteNotice", "Anchor_Center")]
public class UIPanel_Message_QuestCompleteNotice : UIPanel_Message_TimedBase<UIPanel_Message_QuestCompleteNotice>
{
	protected void OnClickHide()
	{
		HideMessage();
	}

	public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		SetMessage(i_Msg, onFinishedCallBack, i_collider);
	}
}
