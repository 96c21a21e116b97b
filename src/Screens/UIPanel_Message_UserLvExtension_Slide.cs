using UnityEngine;

/// <summary>
/// Sliding box telling how many user-level extension points of one colour the level earned; it
/// hides itself after a moment.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_UserLvExtension_Slide", "Anchor_BottomLeft")]
public class UIPanel_Message_UserLvExtension_Slide : UIPanel_Message_TimedBase<UIPanel_Message_UserLvExtension_Slide>
{
	public UILabel Label_messageNameTxt;

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Label_messageNameTxt = null;
	}

	public void ShowMessage(Record_UserLv_Extension_Info.eType i_eType, int i_Count, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		// Each colour sets its coloured point name and a count in the same colour.
		string colorCode;
		switch (i_eType)
		{
			case Record_UserLv_Extension_Info.eType.Red:
				Label_messageNameTxt.text = LocaleString.Find("Common.Extension.RedPoint");
				Label_messageNameTxt.color = Color.red;
				colorCode = "[ff0000]";
				break;
			case Record_UserLv_Extension_Info.eType.Blue:
				Label_messageNameTxt.text = LocaleString.Find("Common.Extension.BluePoint");
				Label_messageNameTxt.color = Player_Info.color_blue;
				colorCode = "[4994FF]";
				break;
			default:
				Label_messageNameTxt.text = LocaleString.Find("Common.Extension.GreenPoint");
				Label_messageNameTxt.color = Color.green;
				colorCode = "[00ff00]";
				break;
		}

		SetMessage(colorCode + i_Count.ToString() + "[-]" + LocaleString.Find("Common.Extension.Msg.GetPoint"), onFinishedCallBack, i_collider);
	}
}
