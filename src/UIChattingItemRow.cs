/*
 * Renders one chat row announcing that a user got a hero. OnEnable parses jsonString into a
 * hero_get_body. It then looks up the hero record by that body's index to fill the name, hero and
 * reason labels. Next it fits the name label's collider and lays out the button and contents after
 * the name. The parsed body is kept so the click handlers can reuse its index, u_no and u_name.
 */
using UnityEngine;
using LitJson;

public class UIChattingItemRow : MonoBehaviour 
{
	void OnDestroy()
	{
		label_UserName = null;
		label_Contents = null;
		label_Item = null;
		ObjContents = null;
		ButtonItem = null;
	}

	[SerializeField] UILabel label_UserName = null;
	[SerializeField] UILabel label_Contents = null;
	[SerializeField] UILabel label_Item = null;
	[SerializeField] GameObject ObjContents = null;
	[SerializeField] GameObject ButtonItem = null;
	/// <summary>
	/// Set by OnEnable and read by every click handler, so jsonString must be assigned before the
	/// row is enabled.
	/// </summary>
	private ChattingManager.chat_msg.hero_get_body body = null;

	public string jsonString;

	void OnEnable()
	{
		body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(jsonString);
		if (body == null)
		{
			return;
		}

		// If no hero record matches, the labels keep whatever text they had, but the collider and
		// layout steps below still run.
		Record_Hero_Info ChattingHero = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", body.index) as Record_Hero_Info;
		if (ChattingHero != null)
		{
			label_UserName.text = "[ff8c00]" + body.u_name + "[-]" + LocaleString.Find("Lobby.Chatting.Message.Msg1");
			label_Item.text ="[ccffff]" + ChattingHero.HeroDescInfo.Class + LocaleString.Find("Lobby.Chatting.Message.Msg2") + ChattingHero.Name + "[-]";

			// Any code other than these four leaves label_Contents with its previous text.
			switch(body.rs)
			{
			case "SO" :
				label_Contents.text =  LocaleString.Find("Lobby.Chatting.Message.Msg3");
				break;
			case "EN" :
				label_Contents.text = LocaleString.Find("Lobby.Chatting.Message.Msg4");
				break;
			case "EV" :
				label_Contents.text =  LocaleString.Find("Lobby.Chatting.Message.Msg5");
				break;
			case "EC" :
				label_Contents.text = LocaleString.Find("Lobby.Chatting.Message.Msg6");
				break;
			}
		}

		// The collider spans from x 0 to the label's relative width, so the clickable area starts
		// at the label's left edge; e.g. relative width 8 gives size.x 8 and center.x 4.
		Vector2 relativeSize = label_UserName.GetComponent<UILabel>().relativeSize;
		Vector3 col_size = label_UserName.GetComponent<BoxCollider>().size;
		col_size.x = relativeSize.x;
		label_UserName.GetComponent<BoxCollider>().size = col_size;
		

		Vector3 col_pos = label_UserName.GetComponent<BoxCollider>().center;
		col_pos.x = relativeSize.x/2;
		label_UserName.GetComponent<BoxCollider>().center = col_pos;

		AlignItemLabel ();
	}

	private void AlignItemLabel()
	{
		Vector3 temp_pos = label_UserName.transform.localPosition;
		ObjContents.transform.localPosition = label_UserName.transform.localPosition; 
		Vector2 relativeSize = label_UserName.GetComponent<UILabel>().relativeSize; 
		int fontSize = label_UserName.GetComponent<UILabel>().font.size;
		
		// Relative width times font size gives the name's drawn width; e.g. 8 × 20 gives 160.
		float textWidht =  relativeSize.x * fontSize;
		
		// The item button sits right after the name and keeps its own y and z.
		temp_pos = ButtonItem.transform.localPosition;
		temp_pos.x = textWidht;
		ButtonItem.transform.localPosition = temp_pos;
		
		Vector3 temp_pos2 = label_Contents.transform.localPosition;
		temp_pos.x = temp_pos2.x;
		// Contents start after the name plus the button collider's width, using the button's y and
		// z.
		temp_pos.x = textWidht + ButtonItem.GetComponent<BoxCollider>().size.x;
		 
 		label_Contents.transform.localPosition = temp_pos;
	}

	private void OnClick_Item()
	{
		// Builds a hero from the record index, passing 1 and zeros for the other arguments, only
		// to show it in the popup.
		HeroInfo temp_info = Player_Info.instance.CreateHero_ByIndex(body.index, 1, 0,0,0, 0,0);
		UIPanel_HeroInfo_Simple_Popup temp_panel = PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>();
		temp_panel.heroInfo  = temp_info;
	}

	private void OnClick_UserName()
	{
		// Clicking your own name shows a notice instead of offering a visit.
		if (Player_Info.instance.User_no == body.u_no)
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null, true);
			return;
		}
		
		string message = string.Format(LocaleString.Find("Lobby.Chatting.Message.Visit"), body.u_name);
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(message, OnVisit, null, string.Empty, string.Empty);
	}

	void OnVisit()
	{
		VisitFriendManager.instance.OnVisit(body.u_no, false);
	}
}
