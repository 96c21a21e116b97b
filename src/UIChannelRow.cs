/*
 * A list row for a single channel: it shows the number and, when clicked, sends a room change
 * request over the web socket and closes the channel selection panel.
 */
using UnityEngine;

public class UIChannelRow : cUIScrollListBase
{
	public int Channel ;
	public UILabel Label_Channel ;

	public override void OnDestroy()
	{
		base.OnDestroy();
		
		Label_Channel = null;
	}

	public void	UpdateInfo()
	{
		this.Label_Channel.text = Channel.ToString() ;
	}

	public void	 OnButton_Click_Channel()
	{
		Debug.Log("OnButton_Click_Channel   " + Channel) ;

		// The channel travels as text, so channel 42 is sent as "42" under type "ChangeRoom".
		var NewData = new ChattingManager.input_msg { type = "ChangeRoom",text = Channel.ToString() };
		var jdata = LitJson.JsonMapper.ToJson( NewData ); 
		WebSocketClient.Send(jdata)  ;

		PanelRoot.Hide<UIPanel_SelectChannel>() ;
	}
}
