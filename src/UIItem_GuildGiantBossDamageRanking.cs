/*
 * Each instance fills one row of a guild giant boss damage ranking list from a GuildUserinfo, and
 * setting GuildUserInfo redraws the row at once through UpdateInfo. The row shows a rank sprite or
 * rank label, a master or sub-master badge, the hero icon, name, level and total damage. When a
 * vote ranking icon is present, the name label is shifted right to make room for it. Clicking the
 * row opens a visit to that guild member.
 */
using UnityEngine;

public class UIItem_GuildGiantBossDamageRanking : cUIScrollListBase
{
	public UISprite m_Sprite_Ranking;
	public UILabel m_Label_Ranking;

	public UIHeroIcon_Small m_HeroIcon;
	public UISprite m_Sprite_Leader;
	public UILabel m_Label_UserName;
	public UILabel m_Label_UserLevel;
	public UILabel m_Label_Damage;
	public UIVoteRankingIcon Vote_Reward_Icon;

	private Vector3	prevPos;

	/// <summary>
	/// Indexed directly by rank: ranks 1 to 3 pick a sprite name, and entry 0 covers a rank of 0.
	/// </summary>
	[SerializeField]
	string[] RankingSpriteName = new string[]
	{
		string.Empty,
		"1st",
		"2nd",
		"3th"
	};

	GuildUserinfo m_GuildUserInfo;
	public GuildUserinfo GuildUserInfo
	{
		get{ return m_GuildUserInfo; }
		set
		{
			m_GuildUserInfo = value;
			UpdateInfo();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		m_Sprite_Ranking = null;
		m_Label_Ranking = null;
		m_HeroIcon = null;
		m_Sprite_Leader = null;
		m_Label_UserName = null;
		m_Label_UserLevel = null;
		m_Label_Damage = null;
		m_GuildUserInfo = null;
		Vote_Reward_Icon = null;
	}

	public void UpdateInfo()
	{
		// Every optional element is hidden first, so a reused row never keeps a badge or rank
		// display from its previous user.
		m_Sprite_Ranking.gameObject.SetActive(false);
		m_Label_Ranking.gameObject.SetActive(false);
		m_Sprite_Leader.gameObject.SetActive(false);
		// For example, rank 7 shows the label "7" followed by the localized rank suffix, while
		// rank 2 shows the "2nd" sprite.
		if (m_GuildUserInfo.guildGiantBossClannerInfo.Ranking > 3)
		{
			m_Label_Ranking.gameObject.SetActive(true);
			m_Label_Ranking.text = string.Format("{0}{1}", m_GuildUserInfo.guildGiantBossClannerInfo.Ranking, LocaleString.Find("Arena.rank"));
		}
		else
		{
			m_Sprite_Ranking.gameObject.SetActive(true);
			m_Sprite_Ranking.spriteName = RankingSpriteName[(int)m_GuildUserInfo.guildGiantBossClannerInfo.Ranking];
		}

		// Guild master is checked first, so a user flagged as both gets only the master badge.
		if (m_GuildUserInfo.IsGuildMaster)
		{
			m_Sprite_Leader.gameObject.SetActive(true);
			m_Sprite_Leader.spriteName = "icon_guildmaster";
		}
		else if (m_GuildUserInfo.IsGuildSubMaster)
		{
			m_Sprite_Leader.gameObject.SetActive(true);
			m_Sprite_Leader.spriteName = "icon_guildmaster_lt";
		}
		m_HeroIcon.heroInfo = m_GuildUserInfo.Hero;
		m_Label_UserName.text = m_GuildUserInfo.nick_name;
		m_Label_UserLevel.text = string.Format("LV.{0}", m_GuildUserInfo.user_level);
		m_Label_Damage.text = string.Format("누적 피해량  {0}", m_GuildUserInfo.guildGiantBossClannerInfo.DamageAmount);

		// The label's home position is captured only once, on the first fill, so repeated refills
		// never stack the shift.
		if( bIsFirstSet )
		{
			prevPos = m_Label_UserName.transform.localPosition;
			bIsFirstSet = false;
		}
		if( null != Vote_Reward_Icon )
		{
			if ( Vote_Reward_Icon.SetHeroVoteRanking(m_GuildUserInfo.user_no) )
			{
				// With prevPos.x = 10 and IconSmallWith = 20, the label moves to x = 30; a later
				// user without a vote rank puts it back at 10.
				m_Label_UserName.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
			}
			else
			{
				m_Label_UserName.transform.localPosition = prevPos;
			}
		}
	}

	void OnClick_Visit()
	{
		// A failed lock means a recent tap is still blocking input, and the visit request is
		// skipped.
		if (false == UITouchBlocker.TryLock(0.4f))
			return;

		VisitFriendManager.instance.OnVisit_GUildUser(m_GuildUserInfo.user_no, false);
	}

	bool bIsFirstSet = true;
}
