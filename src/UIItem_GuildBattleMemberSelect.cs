/*
 * Shows one guild member as a battle opponent in a scroll list. Assigning GuildUserInfo fills the
 * hero icon, level, nickname, hero name and remaining daily battle count. It may also shift the
 * nickname to make room for a vote ranking icon. The visit and battle buttons each take a short
 * touch lock, then run a server request inside a loading lock through RootScript. Battle start
 * first checks the daily limit and the guild battle coin, then asks for confirmation.
 */
using UnityEngine;
using System.Collections;

public class UIItem_GuildBattleMemberSelect : cUIScrollListBase
{
	[SerializeField]
	UIHero_Icon_Sub m_HeroIconSub;
	[SerializeField]
	UILabel m_Label_UserLevel;
	[SerializeField]
	UILabel m_Label_UserNickName;
	[SerializeField]
	UILabel m_Label_HeroName;
	[SerializeField]
	UILabel m_Label_RemainPlayCount;
    [SerializeField]
    UIVoteRankingIcon Vote_Reward_Icon;

    /// <summary>
    /// Nickname's local position as laid out in the prefab, captured once on the first update, so
    /// later updates shift from the same base instead of adding offsets.
    /// </summary>
    Vector3 prevPos;

    GuildUserinfo m_GuildUserInfo;

    bool bIsFirstSet = true;

    public GuildUserinfo GuildUserInfo
	{
		set
		{
			m_GuildUserInfo = value;
			UpdateInfo();
		}
	}


    public override void OnDestroy()
	{
		base.OnDestroy();

		m_HeroIconSub			= null;
		m_Label_UserLevel		= null;
		m_Label_UserNickName	= null;
		m_Label_HeroName		= null;
		m_Label_RemainPlayCount	= null;
		m_GuildUserInfo			= null;
        Vote_Reward_Icon = null;
    }

	void UpdateInfo()
	{
		if(m_GuildUserInfo == null)
		{
			Debug.Log("Invalid Guild User Info");
			return;
		}

		m_HeroIconSub.heroInfo = m_GuildUserInfo.Hero;
		m_Label_UserLevel.text = string.Concat("LV.", m_GuildUserInfo.user_level);
		m_Label_UserNickName.text = m_GuildUserInfo.nick_name;
		m_Label_HeroName.text = m_GuildUserInfo.Hero.Name;
		// Remaining plays are the daily maximum minus plays used; with a maximum of 5 and 2 plays
		// the label ends in 3/5.
		m_Label_RemainPlayCount.text = string.Format("{0}: {1}/{2}", LocaleString.Find("Lobby.Guild.Battle.RemainCount"), (GuildBattleInfo.MAX_GUILD_BATTLE_DAY_PLAY_COUNT - m_GuildUserInfo.guildbattle_play_count), GuildBattleInfo.MAX_GUILD_BATTLE_DAY_PLAY_COUNT);


        if (bIsFirstSet)
        {
            prevPos = m_Label_UserNickName.transform.localPosition;
            bIsFirstSet = false;
        }

        if (null != Vote_Reward_Icon)
        {
            // When the member has a vote ranking icon, the nickname moves right by the small icon
            // width; otherwise it returns to the base position.
            if (Vote_Reward_Icon.SetHeroVoteRanking(m_GuildUserInfo.user_no))
            {
                m_Label_UserNickName.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
            }
            else
            {
                m_Label_UserNickName.transform.localPosition = prevPos;
            }
        }
    }

	public void OnClick_Visit()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		RootScript.StartRootCoroutine( Coroutine_Visit() );
	}

	System.Collections.IEnumerator Coroutine_Visit()
	{
		using( new UISyncLoadingLocker() )
		{
			yield return RootScript.StartRootCoroutine( VisitFriendManager.instance.Coroutine_RequestVisiter_GUildUser( m_GuildUserInfo.user_no, false ) );
		}

	}

	public void OnClick_BattleStart()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		// Checks run in order, and each failing check shows its own notice: first the daily limit,
		// then the guild battle coin; only when both pass is a yes/no confirmation shown, whose
		// yes starts the battle request.
		if( m_GuildUserInfo.guildbattle_play_count >= GuildBattleInfo.MAX_GUILD_BATTLE_DAY_PLAY_COUNT )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Guild.Battle.Notice.MaxPlayCount" );
		}
		else if( Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.GuildBattle ).isEmpty )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.ShortageStaminaNumber" );
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString( "Lobby.Guild.Battle.BattleStart", () => RootScript.StartRootCoroutine( Coroutine_BattleStart() ) );
		}
	}

	System.Collections.IEnumerator Coroutine_BattleStart()
	{
		using( new UISyncLoadingLocker() )
		{
			yield return RootScript.StartRootCoroutine( GuildManager.instance.Coroutine_StartGuildBattle( m_GuildUserInfo.user_no, false ) );
		}
	}
}
