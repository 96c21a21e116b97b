/*
 * Renders a plain chat message row. OnEnable parses plainString into a plain_text_body and shows
 * the sender name in an NGUI color tag followed by ": ". It fills the contents with the
 * slang-filtered text, sizes the name's collider to the name, and moves the text just after it.
 * Clicking the name reuses the parsed body to offer a visit to the sender, or shows a notice if
 * the sender is the local user.
 */
using UnityEngine;
using LitJson;

public class UIChattingRow : MonoBehaviour 
{
	void OnDestroy()
	{
		label_UserName = null;
		label_Contents = null;
	}

	[SerializeField] UILabel label_UserName = null;
	[SerializeField] UILabel label_Contents = null;

	public string plainString;

	private ChattingManager.chat_msg.plain_text_body plainTextBody = null;

	void OnEnable()
	{
		plainTextBody = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(plainString);	
		if (plainTextBody == null)
		{
			return;
		}
		label_UserName.text = "[ff8c00]" + plainTextBody.u_name + "[-]: ";
		string temp_text = string.Copy(plainTextBody.text);
		// Empty text leaves label_Contents unchanged; otherwise filtered words are masked with
		// '*'.
		if( !string.IsNullOrEmpty (temp_text) )
		{
			string text = SlangFilter.instance.ReplaceFiltered(temp_text, '*');
			label_Contents.text = text;
		}

		Vector2 relativeSize = label_UserName.GetComponent<UILabel>().relativeSize;
		Vector3 col_size = label_UserName.GetComponent<BoxCollider>().size;
		col_size.x = relativeSize.x;
		label_UserName.GetComponent<BoxCollider>().size = col_size;
		
		Vector3 col_pos = label_UserName.GetComponent<BoxCollider>().center;
		col_pos.x = relativeSize.x/2;
		label_UserName.GetComponent<BoxCollider>().center = col_pos;

		AlignLabel ();
	}

	private void AlignLabel()
	{
		Vector3 temp_pos = label_UserName.transform.localPosition;
	
		Vector2 relativeSize = label_UserName.GetComponent<UILabel>().relativeSize; 
		int fontSize = label_UserName.GetComponent<UILabel>().font.size;

		float textWidht =  relativeSize.x * fontSize;

		// Text starts at the name's x plus its drawn width, keeping the name's y and z; e.g. x 10
		// and width 6 × 20 give 130.
		temp_pos.x = label_UserName.transform.localPosition.x + textWidht;

		label_Contents.transform.localPosition = temp_pos;
	}

	private void OnClick_UserName()
	{
		if (Player_Info.instance.User_no == plainTextBody.u_no)
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null, true);
			return;
		}

		string message = string.Format(LocaleString.Find("Lobby.Chatting.Message.Visit"), plainTextBody.u_name);
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(message, OnVisit, null, string.Empty, string.Empty);
	}
	
	void OnVisit()
	{
		VisitFriendManager.instance.OnVisit(plainTextBody.u_no, false);
	}
}
