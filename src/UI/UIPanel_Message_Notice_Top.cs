/// <summary>
/// The timed notice box of UIPanel_Message_Notice, placed at the top of the screen.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Notice_Top", "Anchor_Center")]
public class UIPanel_Message_Notice_Top : UIPanel_Message_Notice
{
}
