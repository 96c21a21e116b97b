/*
 * Fills one row of a hall-of-heroes ranking list from a UserRankingInfo_Total and handles that
 * row's vote and profile taps. Assigning UserRankingInfo immediately runs UpdateUserRankingInfo,
 * so RankingType has to be set first for the row to pick the right vote type and point layout.
 * UpdateUserRankingInfo reads HallOfHeroesManager's CurrentTotalInfoList for other players'
 * profile images and vote points, and reads Player_Info for the local player. After a vote request
 * finishes, the row refreshes itself so the vote buttons match the new state.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIItem_HallOfHeroes_Ranking : cUIScrollListBase 
{
	public GameObject Sprite_User_Image;
	public UIVoteRankingIcon Vote_Reward_Icon;
	public UILabel Label_LV;
	public UILabel Label_Nic;
	public UILabel Label_Rank;

	public UILabel Label_RankPoint_value;
	public UILabel Label_VotePoint_value;

	public UILabel Label_VotePoint_arena_value;

	public UISprite Sprite_Rank;
	public UISprite Sprite_BackGround;
	public GameObject Button_Vote_Off;
	public GameObject Button_Vote_On;

	public GameObject viewArena;
	public GameObject viewEtc;

	/// <summary>
	/// Marks the row that shows the local player's own rank: vote points then come from
	/// SeasonMyRankingInfo, and a rank of 0 hides the profile image.
	/// </summary>
	public bool IsMyRank = false;
	
	private HallOfHeroesManager.eVoteType rankingType;
	private UserRankingInfo_Total m_UserRankingInfo = null;
	
	/// <summary>
	/// Ranks 1 to 3 use the first background sprite; every other rank uses the second.
	/// </summary>
	string spriteBackTopRanker = "img_list";
	string spriteBackOtherRanker = "img_list2";
	
	/// <summary>
	/// The nickname label's starting position, captured once on the first refresh. The reward-icon
	/// offset is always added to this base, so refreshing a reused row does not keep pushing the
	/// label further right.
	/// </summary>
	Vector3 prevPosNic = Vector3.zero;
	bool bIsFirstSet = true;

	/// <summary>
	/// Write-only. Set it before UserRankingInfo, because that setter refreshes the row using the
	/// current type.
	/// </summary>
	public HallOfHeroesManager.eVoteType RankingType
	{
		set { rankingType = value; }
	}

	public UserRankingInfo_Total UserRankingInfo 
	{
		get { return m_UserRankingInfo; }
		set 
        {
            m_UserRankingInfo = value;
            UpdateUserRankingInfo();
        }
	}
	
	//소멸자
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		Label_LV = null;
		Label_Nic = null;
		Label_Rank = null;
		Label_RankPoint_value = null;
		Label_VotePoint_value = null;
		m_UserRankingInfo = null;
		Vote_Reward_Icon = null;
		Sprite_Rank = null;
		Sprite_BackGround = null;
		Button_Vote_Off = null;
	}

	public void UpdateUserRankingInfo()
	{
		// Cleared before the null check, so a row given null info shows no leftover rank number;
		// its other widgets keep their previous state.
		Label_Rank.text = string.Empty;

		if( m_UserRankingInfo == null )
			return;
		
		Sprite_User_Image.SetActive(true);
		Label_LV.gameObject.SetActive(true);
		Label_Nic.gameObject.SetActive(true);
		Label_Rank.gameObject.SetActive(true);
		
		// A player with zero ranking points always shows "Lv.0", whatever user_lv holds.
		if (m_UserRankingInfo.user_RankingPoint != 0)
			Label_LV.text = "Lv." + m_UserRankingInfo.user_lv.ToString();
		else
			Label_LV.text = "Lv." + "0";
		Label_Nic.text = m_UserRankingInfo.user_name;
		Label_Rank.text = m_UserRankingInfo.user_Ranking.ToString();

		// The local player's row takes the local profile image URL when they have points;
		// otherwise the image is hidden.
		if(m_UserRankingInfo.user_no == Player_Info.instance.User_no)
		{
			if (m_UserRankingInfo.user_RankingPoint != 0)
			{
				Sprite_User_Image.GetComponent<ImageDownLoader>().URL = KakaoLocalUser.Instance.profileImageUrl;
			}
			else
			{
				Sprite_User_Image.SetActive(false);
			}
		}
		else
		{
			// For other players, an image appears only when the manager's dictionary has an entry
			// for them. The own-rank row with rank 0 hides it, and a false visibility flag on the
			// entry loads an empty URL.
			if (HallOfHeroesManager.instance.CurrentTotalInfoList.Count != 0)
			{
				if (HallOfHeroesManager.instance.CurrentTotalInfoList.ContainsKey(m_UserRankingInfo.user_no))
				{
					Sprite_User_Image.SetActive(true);
					if( IsMyRank && m_UserRankingInfo.user_Ranking == 0 )
					{
						Sprite_User_Image.SetActive(false);
					}
					else if (HallOfHeroesManager.instance.CurrentTotalInfoList[m_UserRankingInfo.user_no].bVisibleKaKao)
					{
						Sprite_User_Image.GetComponent<ImageDownLoader>().URL = HallOfHeroesManager.instance.CurrentTotalInfoList[m_UserRankingInfo.user_no].profileImageUrl;
					}
					else
					{
						Sprite_User_Image.GetComponent<ImageDownLoader>().URL = string.Empty;
					}
				}
				else
				{
					Sprite_User_Image.SetActive(false);
				}
			}
			else
			{
				Sprite_User_Image.SetActive(false);
			}
		}

		// The off button is shown when the row is the player's own, the player's level is below
		// 30, or the manager reports that this ranker cannot be voted for under this type.
		// OnClick_Vote repeats the first two checks with messages.
		if (null != Button_Vote_On)
		{
			if(Player_Info.instance.User_no == m_UserRankingInfo.user_no || Player_Info.instance.Lv < 30
			||	HallOfHeroesManager.instance.CannotIVoteRanker(m_UserRankingInfo.user_no, rankingType) == true)
			{
				Button_Vote_On.SetActive(false);
				Button_Vote_Off.SetActive(true);
			}
			else
			{
				Button_Vote_On.SetActive(true);
				Button_Vote_Off.SetActive(false);
			}
		}

		// "{0:#,0}" adds group separators, so 12345 becomes "12,345" under a culture that groups
		// with commas. When no dictionary entry exists, the label stays empty.
		string votePoint = string.Empty;
		if( IsMyRank )
		{
			votePoint = string.Format("{0:#,0}", HallOfHeroesManager.instance.SeasonMyRankingInfo.user_RankingPoint);
		}
		else
		{
			if( HallOfHeroesManager.instance.CurrentTotalInfoList.Count != 0 &&
			    HallOfHeroesManager.instance.CurrentTotalInfoList.ContainsKey(m_UserRankingInfo.user_no) )
			{
				votePoint = string.Format("{0:#,0}", HallOfHeroesManager.instance.CurrentTotalInfoList[m_UserRankingInfo.user_no].user_VoteRankingPoint );
			}
		}
		
		// Arena uses its own view and a single vote-point label. Every other type shows ranking
		// points and vote points side by side.
		if (rankingType == HallOfHeroesManager.eVoteType.eArena)
		{
			viewArena.SetActive(true);
			viewEtc.SetActive(false);
			Label_VotePoint_arena_value.gameObject.SetActive(true);
			Label_VotePoint_value.gameObject.SetActive(false);

			Label_VotePoint_arena_value.text = votePoint;
		}
		else
		{
			Label_VotePoint_value.gameObject.SetActive(true);
			Label_VotePoint_arena_value.gameObject.SetActive(false);

			viewArena.SetActive(false);
			viewEtc.SetActive(true);
			Label_RankPoint_value.gameObject.SetActive(true);
			Label_RankPoint_value.text = string.Format("{0:#,0}", m_UserRankingInfo.user_RankingPoint);
			Label_VotePoint_value.text = votePoint;
		}

		// Rank 1 is tinted gold, rank 2 default and rank 3 copper, each on the top-ranker
		// background. Any other value, 0 included, gets the gray tints and the ordinary
		// background.
		switch(m_UserRankingInfo.user_Ranking)
		{
			case 1:
                Sprite_Rank.color = ColorPackage.color_gold;
				if (null != Sprite_BackGround)
				{
                    Sprite_BackGround.color = ColorPackage.color_gold;
					Sprite_BackGround.spriteName = spriteBackTopRanker;
				}
				break;
			case 2:
                Sprite_Rank.color = ColorPackage.color_default;
				if (null != Sprite_BackGround)
				{
                    Sprite_BackGround.color = ColorPackage.color_default;
					Sprite_BackGround.spriteName = spriteBackTopRanker;
				}
				break;
			case 3:
                Sprite_Rank.color = ColorPackage.color_copper;
				if (null != Sprite_BackGround)
				{
                    Sprite_BackGround.color = ColorPackage.color_copper;
					Sprite_BackGround.spriteName = spriteBackTopRanker;
				}
				break;
			default:
                Sprite_Rank.color = ColorPackage.color_warm_gray;
				if (null != Sprite_BackGround)
				{
                    Sprite_BackGround.color = ColorPackage.color_bright_gray;
					Sprite_BackGround.spriteName = spriteBackOtherRanker;
				}
				break;
		}

		if (bIsFirstSet)
		{
			prevPosNic = Label_Nic.transform.localPosition;
			bIsFirstSet = false;
		}

		// A user_no of 0 means no user, so the icon is cleared. When the icon is set, the nickname
		// shifts right by the icon width: a base x of 10 with IconWith 40 puts the nickname at 50.
		if (m_UserRankingInfo.user_no != 0)
		{
			if(Vote_Reward_Icon.SetHeroVoteRanking(m_UserRankingInfo.user_no))
			{
				Label_Nic.transform.localPosition = prevPosNic + (Vector3.right * Vote_Reward_Icon.IconWith);

				//소탕전 시즌 종료 후 보상 받기 전까지 넘겨 준 clearStage가 없으면 보상 체크안함.
				if(m_UserRankingInfo.IsTotalBattle && IsMyRank && 0 >= m_UserRankingInfo.clearStage)
					Vote_Reward_Icon.Clear();
			}
			else
			{
				Label_Nic.transform.localPosition = prevPosNic;
			}
		}
		else
		{
			Vote_Reward_Icon.Clear();
		}
	}

	void OnClick_Vote()
	{
		// A 0.4-second touch lock drops repeated taps. The self-vote and level checks each show a
		// message and stop before any request is sent.
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		if(Player_Info.instance.User_no == UserRankingInfo.user_no)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("HallOfHeroes.Error.SelfVote"), null);
			return;
		}
		
		if(Player_Info.instance.Lv < 30)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("HallOfHeroes.Error.UnderThirty"), null);
			return;
		}		

		base.StartCoroutine( Coroutine_Vote() );
	}
	
	private IEnumerator Coroutine_Vote()
	{
		yield return base.StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_VOTE_U(m_UserRankingInfo.user_name, m_UserRankingInfo.user_lv, UserRankingInfo.user_no, rankingType));
		// Refreshes the row after the server vote call completes, so the vote button reflects that
		// the vote was used.
		UpdateUserRankingInfo();
	}

	void OnClick_Profile()
	{
		// The tap is ignored until the notice has ended, while a party-info panel is already open,
		// or during the touch lock.
		if( false == SceneState_SelectChar.instance.isAfterNoticeEnded )
			return;
		
		if( true == PanelRoot.Contains<UIPanel_UserPartyInfo>())
			return;
		
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		base.StartCoroutine(Coroutine_PartInfo_Read());
	}

	private IEnumerator Coroutine_PartInfo_Read()
	{
		yield return base.StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_PARTY_INFO_R(m_UserRankingInfo, rankingType));
	}
}
