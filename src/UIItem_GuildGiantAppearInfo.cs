/*
 * Fills one scroll-list entry for a guild giant boss from its Stage_Info, showing the background
 * sprite and the localized boss name. UpdateItem compares the guild's attendance count from
 * yesterday with the stage's member requirement, then either dims the entry or shows it at full
 * opacity.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIItem_GuildGiantAppearInfo : cUIScrollListBase
{
	public UITextureFromAssetBundle m_Sprite_BossBG;
	public UILabel m_Label_BossName;
	public UISprite m_Sprite_BossName;

	public UILabel m_Label_JoinPossible;
    public GameObject m_Obj_Sprite_JoinPossible;

	const float m_DisAbleAlphaValue = 0.3f;

	Stage_Info m_StageInfo = null;

	public Stage_Info stageInfo
	{
		get { return m_StageInfo; }
		set { m_StageInfo = value; }
	}

    void Awake()
    {
    }

	public override void OnDestroy()
	{
		m_Sprite_BossBG = null;
		m_Label_BossName = null;
		m_Sprite_BossName = null;
		m_Label_JoinPossible = null;
		m_Obj_Sprite_JoinPossible = null;
		m_StageInfo = null;
	}

    public IEnumerator UpdateItem()
    {
		if (stageInfo == null)
		{
			Debug.Log("'m_StageInfo value is null'");
			yield break;
		}
		m_Sprite_BossBG.spriteName = "boss_" + stageInfo.Index.ToString();
		m_Label_BossName.text = LocaleString.Find(stageInfo.BossName);

		// Below the requirement, the join marker is hidden and the three visuals drop to 0.3
		// alpha. At or above it, all three are set back to 1, so a reused entry does not keep an
		// earlier dimming.
		if (GuildManager.instance.MyGuildInfo.GetAttend_Yesterday() < stageInfo.EnableMemberCnt)
        {
            m_Obj_Sprite_JoinPossible.SetActive(false);
            m_Sprite_BossBG.alpha = m_DisAbleAlphaValue;
			m_Label_BossName.alpha = m_DisAbleAlphaValue;
			m_Sprite_BossName.alpha = m_DisAbleAlphaValue;

			// The message is formatted with EnableMemberCnt minus one, so a requirement of 10
			// passes 9.
			m_Label_JoinPossible.text = string.Format(LocaleString.Find("Lobby.Guild.GuildGiantBoss.AppearJoinImpossible"), stageInfo.EnableMemberCnt - 1);
		}
        else
		{
			m_Obj_Sprite_JoinPossible.SetActive(true);
            m_Sprite_BossBG.alpha = 1;
			m_Label_BossName.alpha = 1;
			m_Sprite_BossName.alpha = 1;

			m_Label_JoinPossible.text = LocaleString.Find("Lobby.Guild.GuildGiantBoss.AppearJoinPossible");		
		}
		yield break;
    }
}
