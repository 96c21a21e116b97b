/// <summary>
/// Sliding box telling how many service points the level earned; it hides itself after a moment.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_ServicePoint_Slide", "Anchor_BottomLeft")]
public class UIPanel_Message_ServicePoint_Slide : UIPanel_Message_TimedBase<UIPanel_Message_ServicePoint_Slide>
{
	public void ShowMessage(int i_point, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		// Point count followed by the localized gained-points suffix, as the guild point slide.
		SetMessage(i_point.ToString() + LocaleString.Find("Common.Extension.Msg.GetPoint"), onFinishedCallBack, i_collider);
	}
}
