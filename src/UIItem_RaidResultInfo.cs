/*
 * Fills one row of a raid result list from a RaidResultInfo: the hero portrait and level, the
 * player's rank, nickname and rating bar, and up to three reward slots. Awake resets every label
 * and hides every reward slot. Set_RaidResultInfo then stores the record and runs the hero, user
 * and reward updates in turn. Reward slots on the local player's own row reveal with delayed
 * animations, while other rows show theirs at once. The invite button works only after a hero has
 * been drawn, and it offers a friend request through a web call or a guild path that only guild
 * masters can use.
 */
using UnityEngine;
using System.Collections;

public class UIItem_RaidResultInfo : MonoBehaviour 
{
	/// <summary>
	/// The record this row shows; when it is null, UpdateItem hides the whole row.
	/// </summary>
	private RaidResultInfo m_RaidResultInfo = null;

	public UILabel label_Rank = null;
	public UILabel label_NicName= null;
	public UILabel label_Rating = null;
	public GameObject object_MyselfBg = null;
	public UISprite slider_Rating = null;

	public UITextureFromAssetBundle heroSprite = null;
	public UILabel label_heroLv = null;
	public UILabel label_upgradeLevel = null;

	/// <summary>
	/// Reward slots: indices 0 and 1 hold clear rewards and index 2 holds the rank reward, so at
	/// least three entries must be assigned.
	/// </summary>
	public UIItem_RaidRewardItem[] Item_Reward;

	/// <summary>
	/// Set only after UpdateHeroInfo has filled in a hero; until then OnClickInvate ignores taps.
	/// </summary>
	bool bInvateCan = false;

	/// <summary>
	/// Entry point for the list owner; each call replaces the record and redraws the row right
	/// away.
	/// </summary>
	public void Set_RaidResultInfo(RaidResultInfo i_RaidResultInfo)
	{
		m_RaidResultInfo = i_RaidResultInfo;

		UpdateItem();
	}

	/// <summary>
	/// Resets every field to placeholders and hides all reward slots, so the row shows no values
	/// until a record is applied.
	/// </summary>
	void Awake()
	{
		bInvateCan = false;
		ClearHeroInfo();
		ClearUserInfo();
		ClearRewardInfo();
	}

	void UpdateItem()
	{
		// A null record hides the row instead of drawing empty fields.
		if(null == m_RaidResultInfo)
		{
			gameObject.SetActive(false);
			return;
		}

		UpdateHeroInfo();
		UpdateUserInfo();
		UpdateRewardInfo();
	}

	void UpdateHeroInfo()
	{
		// Without hero data, the placeholder portrait stays and the invite button stays disabled.
		if(null == m_RaidResultInfo.mHeroInfo)
			return;

		heroSprite.spriteName = m_RaidResultInfo.mHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

		// The upgrade level appears only when it is positive, e.g. 3 gives "+3"; zero or less
		// leaves the label empty.
		if(0 < m_RaidResultInfo.mHeroInfo.upgradeLevel)
		{
			label_upgradeLevel.text = "+" + m_RaidResultInfo.mHeroInfo.upgradeLevel.ToString();
		}
		else
		{
			label_upgradeLevel.text = string.Empty;
		}

		// Heroes with any transcend step get a different NGUI color tag before the level text,
		// e.g. level 40 becomes the tagged "Lv.40".
		if( 0 < m_RaidResultInfo.mHeroInfo.transcendStep)
		{
			label_heroLv.text = "[B470FF]Lv." + m_RaidResultInfo.mHeroInfo.level.ToString();
		}
		else
		{
			label_heroLv.text = "[" + "ffff00" + "]Lv." + m_RaidResultInfo.mHeroInfo.level.ToString();
		}

		bInvateCan = true;

	}

	void ClearHeroInfo()
	{
		heroSprite.spriteName = "000";
		label_heroLv.text = "Lv 1";
		label_upgradeLevel.text = string.Empty;

	}

	void UpdateUserInfo()
	{
		// The highlight background marks the local player's own row; the activeSelf checks avoid
		// redundant SetActive calls.
		if(m_RaidResultInfo.mMySelf)
		{
			if(!object_MyselfBg.activeSelf)
			{
				object_MyselfBg.SetActive(true);
			}
		}
		else
		{
			if(object_MyselfBg.activeSelf)
			{
				object_MyselfBg.SetActive(false);
			}
		}

		// The n0 format adds group separators and no decimals, e.g. 12345 shows as 12,345 under an
		// English culture.
		label_Rank.text = string.Format("{0:n0}", m_RaidResultInfo.mRank);

		// Names of up to 8 characters are shown whole; longer ones keep the first 7 characters and
		// add "...", so a 10-character name shows 7 characters plus the ellipsis.
		if(8 < m_RaidResultInfo.mUserNicName.Length)
		{
			label_NicName.text = string.Format("{0}" + "...", m_RaidResultInfo.mUserNicName.Substring(0,7));
		}
		else
		{
			label_NicName.text = m_RaidResultInfo.mUserNicName;
		}

		// Rating is a percentage: 37.5 shows as 37.5% and fills the bar to 0.375.
		label_Rating.text = string.Format("{0:F1}%",m_RaidResultInfo.mRating);
		slider_Rating.fillAmount = m_RaidResultInfo.mRating / (float)100;
	}

	void ClearUserInfo()
	{
		label_Rank.text = string.Empty;
		label_NicName.text = string.Empty;
		label_Rating.text = string.Empty;
	}


	/// <summary>
	/// Clear rewards go to slots 0 and 1 and the rank reward goes to slot 2. The local player's row
	/// passes delays and effects that make TwwenShow animate; other rows pass delay 0 and effect 0
	/// for an immediate display.
	/// </summary>
	void UpdateRewardInfo()
	{
		if(null == m_RaidResultInfo.mReward_Clear)
			return;

		// Clear rewards are drawn only when the list has two or more entries. A single entry
		// leaves slots 0 and 1 hidden, and the break drops any entries past the second.
		if(2 <= m_RaidResultInfo.mReward_Clear.Count)
		{
			for(int i =0; m_RaidResultInfo.mReward_Clear.Count > i; ++i)
			{
				if( 2 == i)
					break;

				Item_Reward[i].gameObject.SetActive(true);
				if(true == m_RaidResultInfo.mMySelf)
				{
					// Own row: slot 0 starts after 1 second and slot 1 after 2 seconds, both with
					// the rotation reveal (effect 1).
					SetRewardInfo(ref Item_Reward[i],
								  m_RaidResultInfo.mReward_Clear[i].rewardType.Value,
								  (int)m_RaidResultInfo.mReward_Clear[i].rewardIndex,
								  (int)m_RaidResultInfo.mReward_Clear[i].amount,
								  (float)(i+1),
								  1);
				}
				else
				{
					SetRewardInfo(ref Item_Reward[i],
								  m_RaidResultInfo.mReward_Clear[i].rewardType.Value,
								  (int)m_RaidResultInfo.mReward_Clear[i].rewardIndex,
								  (int)m_RaidResultInfo.mReward_Clear[i].amount,
								  0f,0);
				}
			}
		}

		// Slot 2 is activated on every path; an empty rank reward then hides it again, because
		// TwwenShow hides itself for eEmpty.
		Item_Reward[2].gameObject.SetActive(true);
		if(null == m_RaidResultInfo.mReward_Rank)
		{
			if(true == m_RaidResultInfo.mMySelf)
			{
				Item_Reward[2].TwwenShow(UIItem_RaidRewardItem.eRewardItem.eEmpty,3.0f,"비었음",2);
			}
			else
			{
				Item_Reward[2].TwwenShow(UIItem_RaidRewardItem.eRewardItem.eEmpty,0f,"비었음",0);
			}
			// 비어 표시
		}
		else
		{
			if(true == m_RaidResultInfo.mMySelf)
			{
				// Own row: the rank reward waits 3 seconds, after both clear rewards, and uses the
				// position reveal with particle effects (effect 2).
				SetRewardInfo(ref Item_Reward[2],
							  m_RaidResultInfo.mReward_Rank.rewardType.Value,
							  (int)m_RaidResultInfo.mReward_Rank.rewardIndex,
							  (int)m_RaidResultInfo.mReward_Rank.amount,
							  3.0f,2);
			}
			else
			{
				SetRewardInfo(ref Item_Reward[2],
							  m_RaidResultInfo.mReward_Rank.rewardType.Value,
							  (int)m_RaidResultInfo.mReward_Rank.rewardIndex,
							  (int)m_RaidResultInfo.mReward_Rank.amount,
							  0f,0);
			}

		}
	}

	/// <summary>
	/// Hides every slot; UpdateRewardInfo re-enables only the ones it fills.
	/// </summary>
	void ClearRewardInfo()
	{
		for(int i = 0; i < Item_Reward.Length; ++i)
		{
			Item_Reward[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Maps a reward's type and index to a reward icon and label, then passes them to the slot's
	/// TwwenShow with the given delay and effect. Amounts are formatted with n0, while hero and
	/// rune rewards use localized names instead of the amount. Type and index pairs not matched
	/// here make no TwwenShow call, so the slot keeps its current state.
	/// </summary>
	void SetRewardInfo(ref UIItem_RaidRewardItem i_rewarditem , int i_Type,int i_Index,int i_value , float i_deley = 0f , int i_effect = 1)
	{
		string Lable = string.Empty;

		AttachedItemJson.E_Type RewardType = (AttachedItemJson.E_Type)i_Type;

		switch(RewardType)
		{
		case AttachedItemJson.E_Type.Gold:
		{
			Lable = string.Format("{0:n0}",i_value);
			i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.eGold,i_deley,Lable,i_effect);
		}
			break;
			
		case AttachedItemJson.E_Type.HeroGachaGrade:
		{
			Lable = LocaleString.Find("NetPlay.BossRaid.Result.Hero");
			i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.eHero,i_deley,Lable,i_effect);
		}
			break;
			
		case AttachedItemJson.E_Type.Point:
		{
			// For points, the index is read as a point type; only honor points and dimension
			// stones are displayed.
			if(AttachedItemJson.E_PointType.HonorPoint == (AttachedItemJson.E_PointType)i_Index)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.eHonorPt,i_deley,Lable,i_effect);
			}
			else if(AttachedItemJson.E_PointType.DimensionStone == (AttachedItemJson.E_PointType)i_Index)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.DimensionStone,i_deley,Lable,i_effect);
			}
			
		}
			break;
			
		case AttachedItemJson.E_Type.RuneGacha:
		{
			// Index 4 selects the gold rune icon and label; any other rune gacha index uses the
			// normal rune.
			if(i_Index == 4)
			{
				Lable = LocaleString.Find("NetPlay.BossRaid.Result.Rune_Gold");
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.eRune_Gold,i_deley,Lable,i_effect);
			}
			else
			{
				Lable = LocaleString.Find("NetPlay.BossRaid.Result.Rune_Nomal");
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.eRune,i_deley,Lable,i_effect);
			}
		}
			break;
			
		case AttachedItemJson.E_Type.EnchantStone:
		{
			if(i_Index == (int)AttachedItemJson.E_EnchantStone.Weapon)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.EnchantStone_Weapon,i_deley,Lable,i_effect);
			}
			else if(i_Index == (int)AttachedItemJson.E_EnchantStone.Aromr)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.EnchantStone_Amor,i_deley,Lable,i_effect);
			}
			else if(i_Index == (int)AttachedItemJson.E_EnchantStone.Accessory)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.EnchantStone_Acc,i_deley,Lable,i_effect);
			}
		}
			break;
			
		case AttachedItemJson.E_Type.PreminumLuckyBox:
		{
			if(i_Index == (int)AttachedItemJson.E_PremiumLuckyBox.Normal)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.LuckyBox_Normal,i_deley,Lable,i_effect);
			}
			else if(i_Index == (int)AttachedItemJson.E_PremiumLuckyBox.Rare)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.LuckyBox_Rare,i_deley,Lable,i_effect);
			}
			else if(i_Index == (int)AttachedItemJson.E_PremiumLuckyBox.Unique)
			{
				Lable = string.Format("{0:n0}",i_value);
				i_rewarditem.TwwenShow(UIItem_RaidRewardItem.eRewardItem.LuckyBox_Unique,i_deley,Lable,i_effect);
			}
			
		}
			break;
			
		default:
			break;
		}
	}

	/// <summary>
	/// Taps are ignored until a hero has been shown and whenever the touch lock can't be taken.
	/// Tapping your own row shows a notice instead of the invite choice.
	/// </summary>
	public void OnClickInvate()
	{
		if(!bInvateCan) return;

		if(false == UITouchBlocker.TryLock(0.4f))
			return;

		if( Player_Info.instance.User_no == m_RaidResultInfo.mUserNo)
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"));
			return;
		}

		string sendMsg = string.Empty;
		if( null != m_RaidResultInfo)
		{
			sendMsg = LocaleString.Find("NetPlay.BossRaid.RequestFriend");
		}
		else
		{
			sendMsg = LocaleString.Find("NetPlay.BossRaid.RequestFriend");	
		}

		// The message panel calls OnFriend or OnGuild, depending on which of its two buttons is
		// pressed.
		PanelRoot.Show<UIPanel_Message_Friend_Guild>().ShowMessage(sendMsg,OnFriend,OnGuild,LocaleString.Find("NetPlay.Community.Friend.FriendInviteButton"),LocaleString.Find("NetPlay.Guild.invite"));
	}

	void OnFriend()
	{
		StartCoroutine(Coroutine_FriendSerch(m_RaidResultInfo.mUserNicName));
	}

	void OnGuild()
	{
		// Only guild masters may invite; everyone else gets a message.
		if(GuildManager.instance.guildBaseInfo.isGuild_Master == true)
		{
			StartCoroutine(Courutine_GuildInvitie(m_RaidResultInfo.mUserNo));
		}else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Notinvite"));
		}
	}

	/// <summary>
	/// Searches users by nickname through an encrypted web call, then sends a friend request to
	/// each user the search returns.
	/// </summary>
	IEnumerator Coroutine_FriendSerch(string nickName)
	{
		WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_search_nickname , i_friend_search_nickname , Community>(webFacade,
		                                                                                                                   webFacade.Service.P_FRIEND_SEARCH_NICKNAME,
		                                                                                                                   webFacade.Service.BeginSP_CALL_RAW,
		                                                                                                                   webFacade.Service.EndSP_CALL_RAW,
		                                                                                                                   new i_friend_search_nickname()
		    {
			i_user_no = Player_Info.instance.User_no ,
			i_friend_nick_name = nickName
		});
		
		yield return arEncrypt.coroutine;
		
		o_friend_search_nickname output = arEncrypt.Value;
		
		// Any non-OK result goes to the shared error handler and ends the coroutine without
		// sending requests.
		if (output.o_result != (int)MsgAckCode.OK)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			
			yield break;
		}

		// Each request coroutine finishes before the next one starts, so a nickname that matches
		// several users sends the requests one after another in result order.
		foreach(search_nickname_result user in output.search_result)
		{
			yield return StartCoroutine(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(user.user_no));
		}
		
	}

	IEnumerator Courutine_GuildInvitie(long TargetUser_no)
	{
		yield break;
	}
}
