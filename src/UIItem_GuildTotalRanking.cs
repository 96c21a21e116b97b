/*
 * Shows one guild in the total guild ranking list. Assigning a non-null GuildRankingInfo shows its
 * rank as a medal sprite or a text label, plus its mark, level, name and win points. For the
 * player's own guild, mark, level and name come from GuildManager's own guild info instead of the
 * ranking row. The visit button searches the guild by name and opens the visit info panel when the
 * server read succeeds.
 */
using UnityEngine;
using System.Collections;

public class UIItem_GuildTotalRanking : cUIScrollListBase
{
	/// <summary>
	/// Indexed directly by rank, so ranks 1 to 3 map to entries 1 to 3 and entry 0 is an empty
	/// name.
	/// </summary>
	public static readonly string[]	RankSpriteName = 
		new string[]{
			string.Empty,
			"1st",
			"2nd",
			"3th"
		};

	[SerializeField]
	UISprite m_Sprite_Rank;
	[SerializeField]
	UILabel m_Label_Rank;
		
	[SerializeField]
	UITextureFromAssetBundle m_Texture_Mark;
	[SerializeField]
	UITextureFromAssetBundle m_Texture_MarkBack;

	[SerializeField]
	UILabel m_Label_Lv;
	[SerializeField]
	UILabel m_Label_Name;
	[SerializeField]
	UILabel m_Label_WinPoint;

	Guild_RankingInfo m_guildRankingInfo;

	public Guild_RankingInfo GuildRankingInfo
	{
		set
		{
			m_guildRankingInfo = value;
			if(value != null)
			{
				UpdateInfo();
			}
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		
		m_Sprite_Rank = null;
		m_Label_Rank = null;
		m_Texture_Mark = null;
		m_Texture_MarkBack = null;
		m_Label_Lv = null;
		m_Label_Name = null;
		m_Label_WinPoint = null;
		m_guildRankingInfo = null;
	}

	public void UpdateInfo()
	{
		// Both rank displays are hidden first, and exactly one is turned back on below.
		m_Sprite_Rank.gameObject.SetActive(false);
		m_Label_Rank.gameObject.SetActive(false);
		
		// 내 클럽
		if(m_guildRankingInfo.iGuildNo == GuildManager.instance.MyGuildInfo.guild_no)
		{
			// Own guild: ranks 1 to 3 use the sprite; any other rank, including 0, is shown as
			// text, e.g. rank 12 as 12 followed by the localized rank suffix.
			if(m_guildRankingInfo.iRanking > 0 && m_guildRankingInfo.iRanking <= 3)
			{
				m_Sprite_Rank.gameObject.SetActive(true);
				m_Sprite_Rank.spriteName = RankSpriteName[m_guildRankingInfo.iRanking];
			}
			else
			{
				m_Label_Rank.gameObject.SetActive(true);
				m_Label_Rank.text = string.Format("{0}{1}", m_guildRankingInfo.iRanking, LocaleString.Find("Arena.rank"));
			}
			
			m_Texture_Mark.spriteName = GuildManager.instance.MyGuildInfo.mark_icon_index.ToString();
			m_Texture_MarkBack.spriteName = GuildManager.instance.MyGuildInfo.markBack_icon_index.ToString();

			m_Label_Lv.text = string.Format("Lv.{0}", GuildManager.instance.MyGuildInfo.Lv);
			m_Label_Name.text = GuildManager.instance.MyGuildInfo.guild_name;
			m_Label_WinPoint.text = string.Format("{0}{1}", m_guildRankingInfo.iWinPoint, LocaleString.Find("Arena.point"));
		}
		else
		{
			// Other guilds: only ranks above 3 use text; every lower rank indexes the sprite
			// table, so rank 0 gets the empty entry.
			if(m_guildRankingInfo.iRanking > 3)
			{
				m_Label_Rank.gameObject.SetActive(true);
				m_Label_Rank.text = string.Format("{0}{1}", m_guildRankingInfo.iRanking, LocaleString.Find("Arena.rank"));
			}
			else
			{
				m_Sprite_Rank.gameObject.SetActive(true);
				m_Sprite_Rank.spriteName = RankSpriteName[m_guildRankingInfo.iRanking];
			}
			
			m_Texture_Mark.spriteName = m_guildRankingInfo.mark_icon_index.ToString();
			m_Texture_MarkBack.spriteName = m_guildRankingInfo.markBack_icon_index.ToString();
			
			m_Label_Lv.text = string.Format("Lv.{0}", m_guildRankingInfo.iGuildLevel);
			m_Label_Name.text = m_guildRankingInfo.guild_name;
			m_Label_WinPoint.text = string.Format("{0}{1}", m_guildRankingInfo.iWinPoint, LocaleString.Find("Arena.point"));
		}
		
	}

	void OnClick_Visit()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		StartCoroutine( Coroutine_Visit() );
	}

	IEnumerator Coroutine_Visit()
	{
		using( new UISyncLoadingLocker() )
		{
			yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Search_Visit(m_guildRankingInfo.guild_name) );

			// The visit panel opens only if the name search succeeded; either way the loading lock
			// is released when the block ends.
			if( GuildManager.instance.ServerReadOK )
			{
				PanelRoot.Show<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;
			}
		}
	}
}
