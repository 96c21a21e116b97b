/*
 * Shows one past guild battle in a scroll list: assigning History shows the enemy guild's mark,
 * background and name and turns on exactly one of the win, lose or draw markers, and the detail
 * button opens the detail record panel with the same history.
 */
using UnityEngine;

public class UIItem_GuildBattleRecord : cUIScrollListBase
{
	[SerializeField]
	UITextureFromAssetBundle m_Texture_GuildMark;
	[SerializeField]
	UITextureFromAssetBundle m_Texture_GuildMarkBack;
	[SerializeField]
	UILabel m_Label_GuildName;
	[SerializeField]
	GameObject m_Win;
	[SerializeField]
	GameObject m_Lose;
	[SerializeField]
	GameObject m_Draw;

	GuildBattleHistory m_History;

	public GuildBattleHistory History
	{
		set
		{
			m_History = value;
			UpdateInfo();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		m_Texture_GuildMark = null;
		m_Texture_GuildMarkBack = null;
		m_Label_GuildName = null;
		m_Win = null;
		m_Lose = null;
		m_Draw = null;
		m_History = null;
	}

	public void UpdateInfo()
	{
		if(m_History == null)
		{
			return;
		}

		// All three markers are cleared first so that a marker set by an earlier History does not
		// stay on beside the new one.
		m_Win.SetActive(false);
		m_Lose.SetActive(false);
		m_Draw.SetActive(false);

		m_Texture_GuildMark.spriteName = m_History.enemy_guild_mark.ToString();
		m_Texture_GuildMarkBack.spriteName = m_History.enemy_guild_mark_back.ToString();
		m_Label_GuildName.text = m_History.enemy_guild_name;

		int nowWinPoint = (m_History.win_count * GuildBattleInfo.WIN_POINT) + (m_History.lose_count * GuildBattleInfo.LOSE_POINT);
		int enemyWinPoint = (m_History.enemy_win_count * GuildBattleInfo.WIN_POINT) + (m_History.enemy_lose_count * GuildBattleInfo.LOSE_POINT);

		if(nowWinPoint > enemyWinPoint)
		{
			m_Win.SetActive(true);
			return;
		}
		else if(nowWinPoint < enemyWinPoint)
		{
			m_Lose.SetActive(true);
			return;
		}
		else
		{
			// When points tie, the side that reached them with fewer matches played wins: 3
			// matches against the enemy's 4 shows Win, and equal counts show Draw.
			if((m_History.win_count + m_History.lose_count) < (m_History.enemy_win_count + m_History.enemy_lose_count))
			{
				m_Win.SetActive(true);
				return;
			}
			else if((m_History.win_count + m_History.lose_count) == (m_History.enemy_win_count + m_History.enemy_lose_count))
			{
				m_Draw.SetActive(true);
				return;
			}
			else
			{
				m_Lose.SetActive(true);
				return;
			}
		}
	}

	void OnClick_Detail()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		PanelRoot.Show<UIPanel_GuildBattleDetailRecord>().History = m_History;
	}
}
