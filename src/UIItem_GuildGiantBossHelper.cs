/*
 * Fills one row of the giant boss helper list from a help_record. SettingDatas sets the hero
 * sprite, level, nickname and vote ranking icon. The row's two click handlers use the stored
 * record: one to request the helper reward by seq_no, the other to visit the helping user.
 */
using UnityEngine;

public class UIItem_GuildGiantBossHelper : cUIScrollListBase
{
	help_record m_HelperRecord;

	public UITextureFromAssetBundle	m_Sprite_HeroItem;
	public UILabel	m_Label_Lv;
	public UILabel	m_Label_NickName;
	public UIVoteRankingIcon Vote_Reward_Icon;
	private Vector3 prevPos;

	bool bIsFirstSet = true;

	void OnClick_Reward()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
			return;

		// Clicks that arrive before SettingDatas has stored a record do nothing.
		if (m_HelperRecord != null)
			StartCoroutine(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_D(m_HelperRecord.seq_no));
	}

	void OnClick_Visit()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
			return;

		if (m_HelperRecord != null)
		{
			// The back state is set before the visit begins.
			RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_GiantBoss;

			VisitFriendManager.instance.OnVisit(m_HelperRecord.from_user_no, false);
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		m_HelperRecord = null;
		m_Sprite_HeroItem = null;
		m_Label_Lv = null;
		m_Label_NickName = null;
		Vote_Reward_Icon = null;
	}

	public  void	SettingDatas(help_record helper)
	{
		// A null record is ignored, and the row keeps whatever it showed before.
		if (helper == null)
			return;

		m_HelperRecord = helper;
		Record_Hero_Info heroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", m_HelperRecord.char_index) as Record_Hero_Info;
		if (heroInfo == null)
		{
			// When the hero table has no entry for char_index, the sprite name falls back to
			// "000".
			m_Sprite_HeroItem.spriteName = "000";
		}
		else
		{
			m_Sprite_HeroItem.spriteName = heroInfo.HeroDescInfo.SpriteName;
		}

        m_Label_Lv.text = LocaleString.Find("Arena.Revenge.Lv") + m_HelperRecord.user_level;
		m_Label_NickName.text = m_HelperRecord.nick_name;

		// The nickname's original position is stored once, so the vote icon offset is always added
		// to that base and never piles up.
		if( bIsFirstSet )
		{
			prevPos = m_Label_NickName.transform.localPosition;
			bIsFirstSet = false;
		}

		// A user_no of 0 skips the vote ranking lookup and clears the icon instead.
		if( 0 != m_HelperRecord.user_no )
		{
			if ( Vote_Reward_Icon.SetHeroVoteRanking(m_HelperRecord.user_no) )
			{
				m_Label_NickName.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
			}
			else
			{
				m_Label_NickName.transform.localPosition = prevPos;
			}
		}
		else
		{
			Vote_Reward_Icon.Clear();
		}

	}
}
