/*
 * Renders one guild board message in a scroll list as "[name] : msg" and sizes the item's touch
 * area to the text.
 */
using System;
using UnityEngine;

public class UIItem_GuildBoard : cUIScrollListBase 
{
	[Serializable]
	public class ITEM_GUILD_BOARD_INFO
	{
		public string	name;
		public string	msg;
		public System.DateTime	last_msg_time;
	}
	
	[SerializeField]
	private UILabel 	m_Label_Msg;
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		m_Label_Msg			=	null;
	}
	
	public void SettingDatas( ITEM_GUILD_BOARD_INFO data )
	{
		if(m_Label_Msg != null)	m_Label_Msg.text	=	string.Format("[{0}] : {1}", data.name, data.msg);
		
		// The item's collider must be a BoxCollider; its size follows the label's relativeSize.
		BoxCollider boxcollider		=	base.collider as BoxCollider;
		boxcollider.size		=	m_Label_Msg.relativeSize;
	}
}
