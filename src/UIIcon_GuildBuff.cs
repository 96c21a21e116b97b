/*
 * Shows one guild buff as an icon sprite and a level label; SettingDatas either hides the icon or
 * stores the buff and redraws it.
 */
using UnityEngine;

public class UIIcon_GuildBuff : MonoBehaviour
{
	[SerializeField]
	private GameObject	m_Icon;
	[SerializeField]
	private UISprite	m_Sprite_SkillIcon;
	[SerializeField]
	private UILabel	m_Label_SkillLevel;
	
	private BuffInfo	m_BuffInfo;
	
	public BuffInfo BuffInfo { get{ return m_BuffInfo; } }
	void OnDestroy()
	{
		m_Icon		=	null;
		m_Sprite_SkillIcon	=	null;
		m_Label_SkillLevel	=	null;
		
		m_BuffInfo	=	null;
	}
	
	public void SettingDatas( int index, BuffInfo buffInfo )
	{
		// A negative index hides the icon and keeps the buff stored earlier.
		if(index < 0)
		{
			m_Icon.SetActive( false );
			return;
		}
		
		m_Icon.SetActive( true );
		
		
		m_BuffInfo	=	buffInfo;
		
		Refresh();
	}
	
	void Refresh()
	{
		m_Sprite_SkillIcon.spriteName	=	m_BuffInfo.sprite;
		// The level comes from GuildManager, looked up by buff_type and buff_value_1.
		m_Label_SkillLevel.text		=	"Lv." + GuildManager.instance.FindGuildBuffLevel( m_BuffInfo.buff_type, m_BuffInfo.buff_value_1).ToString();
	}
	
	void ShowPopup()
	{
		
	}
}
