/*
 * Shows one castle slot in the guild castle list, identified by m_Page and m_Index, and handles
 * clicks on it. UpdateItem resets the labels and marks, then picks one of three looks from
 * GuildManager data: an occupying guild, the castle in GuildSiegeBattleInfo.iCastleNo during siege
 * time, or empty. During siege time, OnClick opens the castle info, ranking and reward panels for
 * this index. Outside it, OnClick opens this guild's siege info or shows a message about who holds
 * the castle.
 */
using UnityEngine;
public class UIItem_GuildCastle : MonoBehaviour {

	public int m_Page;					// БцЕх РЇФЁ Page
	public int m_Index;					// БцЕх РЇФЁ Index
	
	public UILabel m_Label_CastleName;
	public UILabel m_Label_Status;
	public GameObject m_GuildInfo;
	public GameObject m_CurAttacking;
	
	public UILabel m_Label_GuildName;
	[SerializeField] private UITextureFromAssetBundle m_GuildMark;
	[SerializeField] private UITextureFromAssetBundle m_GuildMarkBack;

	void OnDestroy() {
		m_Label_CastleName = null;						
		m_Label_Status = null;							
		m_GuildInfo = null;								
		m_CurAttacking = null;							
		
		m_Label_GuildName = null;						
		m_GuildMark = null;								
		m_GuildMarkBack = null;								
	}
		
	public void UpdateItem()
	{
		m_Label_CastleName.text = m_Index.ToString();
		
		m_Label_Status.text = string.Empty;
		m_Label_GuildName.text = string.Empty;
		
		m_GuildMark.spriteName		= string.Empty;
		m_GuildMarkBack.spriteName	= string.Empty;
		m_GuildMark.spriteName		= string.Empty;
		m_GuildMarkBack.spriteName	= string.Empty;
		
		// A castle that has an occupant for this page and index shows that occupant whatever the
		// siege time.
		Guild_CastleInfo CastleInfo = GuildManager.instance.FindOccupyCastleInfo( m_Page, m_Index );
		
		if( null != CastleInfo)
		{
			m_GuildInfo.SetActive(true);
			m_CurAttacking.SetActive(false);
			
			m_Label_Status.color = Color.red;
			m_Label_Status.text = LocaleString.Find("Lobby.Guild.Castle.Occupy");
			
			m_Label_GuildName.text = CastleInfo.guild_name;
			// The mark and background sprites are named by their icon index numbers.
			m_GuildMark.spriteName = CastleInfo.mark_icon_index.ToString();
			m_GuildMarkBack.spriteName = CastleInfo.markBack_icon_index.ToString();
			
			m_GuildInfo.SetActive(true);
		}
		else
		{
			//СЂМщ Сп ПќРЛ АцПь
			if( GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime() )
			{
				// During siege time only the castle matching GuildSiegeBattleInfo.iCastleNo shows
				// the attacking marker; every other castle hides both panels.
				if( m_Index == GuildManager.instance.GuildSiegeBattleInfo.iCastleNo )
				{
					m_GuildInfo.SetActive(false);
					m_CurAttacking.SetActive(true);
					
					m_Label_Status.color = new Color32( 0, 255, 149, 255);
					m_Label_Status.text = LocaleString.Find("Lobby.Guild.Castle.Attack");
				}
				else
				{
					m_GuildInfo.SetActive(false);
					m_CurAttacking.SetActive(false);
				}
			}
			else
			{
				m_GuildInfo.SetActive(false);
				m_CurAttacking.SetActive(false);
			}
		}
	}
	
	public void OnClick()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
		    return;

		if(GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime())
		{
			// When iCastleNo is 0 and the user is guild master, clicking a castle listed in
			// list_SiegeHistory shows a message and returns before any panel is opened.
			if( 0 == GuildManager.instance.GuildSiegeBattleInfo.iCastleNo )
			{
				if( true == GuildManager.instance.guildBaseInfo.isGuild_Master )
				{
					for( int i = 0 ; i < GuildManager.instance.GuildSiegeBattleInfo.list_SiegeHistory.Count ; i ++ )
					{
						Guild_SiegeBattleInfo.SiegeHistory CastleInfo = GuildManager.instance.GuildSiegeBattleInfo.list_SiegeHistory[i];
						if( m_Index == CastleInfo.iCastleNo )
						{
							RootScript.StartRootCoroutine( PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage( LocaleString.Find("siege.Castle.Message.AlreadyCastellanCastle") ) );
							return;
						}
					}
				}
			}

			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenSiegeBattle_CastleInfo();
			PanelRoot.Get<UIPanel_SiegeBattle_Ranking_Castle>().SetCastleRankingInfo(m_Index);
			
			PanelRoot.Get<UIPanel_UnderDungeon_Reward_Info>().SetCastleInfo( m_Index );
		}
		else
		{
			// ГЛ ХзЗЮАЁ ОЦДЯЖѓИщ 
			if( true == GuildManager.instance.GuildSiegeBattleInfo.IsMyGuildCastle(m_Index))
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen = true;
				RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenSiegeBattleInfo();
			}
			else 
			{
				// СЂМщ ОШЧпРК ХзЗЮ
				Guild_CastleInfo _CastleInfo = GuildManager.instance.FindOccupyCastleInfo(m_Page, m_Index);
				if( null != _CastleInfo)
				{
					// The message template is filled with the occupying guild's name and its
					// score.
					string ErrMessage = string.Format( LocaleString.Find("siege.Castle.Message.CastellanGuild") , _CastleInfo.guild_name , _CastleInfo.iScore );
					RootScript.StartRootCoroutine( PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage( ErrMessage ) );
				}
				else 
				{
					RootScript.StartRootCoroutine( PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage( LocaleString.Find("siege.Castle.Message.NotCastellanGuild") ) );
				}
			}
		}		
	}
}
