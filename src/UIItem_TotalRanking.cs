/*
 * Fills one ranking-list row from a UserRankingInfo_Total record and handles the click that visits
 * that user. Assigning UserRankingInfo stores the record and redraws the row at once.
 * UpdateUserRankingInfo then chooses the legacy layout (Use_Old_Image) or the newer layout
 * (Use_New_Image) from the UseNewImage flag, so that flag has to be set before the record. Both
 * layouts end in CheckReward when a vote reward icon is wired. CheckReward shifts the nickname
 * label right by the icon width, measured from a base position captured once in prevPos.
 * OnClick_Visit records which ranking panel and tab to return to, then asks VisitFriendManager to
 * visit the user.
 */
using UnityEngine;
using System;

public class UIItem_TotalRanking : cUIScrollListBase {

    public UITextureFromAssetBundle Sprite_HeroItem;
    public UILabel Label_LV;
    public UILabel Label_Nic;
    public UILabel Label_Rank;
    public UILabel Label_RankPoint_value;
    public GameObject wave;
    public UILabel Label_ClearTime_Value;
    public GameObject leagueRank;
    public UISprite Sprite_LeagueRank4;
    public UILabel Label_LeagueRank4;
    public GameObject Sprite_Rank1;
    public GameObject Sprite_Rank2;
    public GameObject Sprite_Rank3;
    public GameObject HeroIcon;
    public GameObject ThumbNail;
    public GameObject User_Image;
    public UISprite Sprite_Rank;
    public UISprite Sprite_BackGround;
    public UISprite Sprite_Button_Bg;
    public UIVoteRankingIcon Vote_Reward_Icon;

    /// <summary>
    /// Base local position of the nickname label, captured on the first CheckReward call. Later
    /// calls offset from this base, so repeated redraws of a reused row do not add up the shift.
    /// </summary>
    private Vector3 prevPos;

    /// <summary>
    /// IsMyRank changes the total-battle stage line and the reward icon for the player's own row.
    /// The two arena flags choose how the legacy layout writes the points label; IsArenaTotalRank
    /// is checked first.
    /// </summary>
    public bool IsMyRank = false;
    public bool IsArenaTotalRank = false;
    public bool IsArneaFriendsRank = false;

    private UserRankingInfo_Total m_UserRankingInfo;
    /// <summary>
    /// The setter redraws with isTotal left false. A caller that wants league medals chosen from
    /// the overall rank must call UpdateUserRankingInfo(true) after assigning.
    /// </summary>
    public UserRankingInfo_Total UserRankingInfo
    {
        get { return m_UserRankingInfo; }
        set
        {
            m_UserRankingInfo = value;
            UpdateUserRankingInfo();
        }
    }
    private bool bUseNewImage = false;
    /// <summary>
    /// Write-only, and read only when a redraw runs. Setting it after UserRankingInfo takes effect
    /// on the next redraw, not the current one.
    /// </summary>
    public bool UseNewImage
    {
        set { bUseNewImage = value; }
    }

    /// <summary>
    /// Background sprite names for the newer layout: the top-ranker sprite goes to ranks 1 to 3 and
    /// the other sprite to every remaining rank.
    /// </summary>
    private string spriteBackTopRanker = "img_list";
    private string spriteBackOtherRanker = "img_list2";
    private string spriteButton = "btn_small";

    /// <summary>
    /// Stays true until CheckReward has captured prevPos for the first time.
    /// </summary>
    private bool bIsFirstSet = true;

    public override void OnDestroy()
    {
        base.OnDestroy();

        Sprite_HeroItem = null;
        Label_LV = null;
        Label_Nic = null;
        Label_Rank = null;
        Label_RankPoint_value = null;
        wave = null;
        Label_ClearTime_Value = null;
        leagueRank = null;
        Sprite_LeagueRank4 = null;
        Label_LeagueRank4 = null;
        Sprite_Rank1 = null;
        Sprite_Rank2 = null;
        Sprite_Rank3 = null;
        m_UserRankingInfo = null;
        Vote_Reward_Icon = null;
        User_Image = null;
        Sprite_Rank = null;
        Sprite_BackGround = null;
        Sprite_Button_Bg = null;
        HeroIcon = null;
    }



    /// <summary>
    /// isTotal is read only where the legacy layout picks a league medal. It chooses between the
    /// user's overall rank and their rank within the friend list.
    /// </summary>
    public void UpdateUserRankingInfo(bool isTotal = false)
    {
        if (!bUseNewImage)
        {
            Use_Old_Image(isTotal);
        }
        else
        {
            Use_New_Image(isTotal);
        }
    }

    /// <summary>
    /// The three medal objects and the rank text are cleared before the null check. A reused row
    /// given a null record therefore shows no rank at all, rather than the previous user's rank.
    /// </summary>
    private void Use_Old_Image(bool isTotal = false)
    {
        Sprite_Rank1.SetActive(false);
        Sprite_Rank2.SetActive(false);
        Sprite_Rank3.SetActive(false);
        Label_Rank.text = string.Empty;
        if (m_UserRankingInfo == null)
            return;
        // Wave records show difficulty, stage and clear time. Raid records leave the wave object
        // as it was. Other records show a stage line only for total battle and hide the wave
        // object otherwise.
        if (m_UserRankingInfo.IsWave)
        {
            Label_ClearTime_Value.text = WaveStageInfo.GetWaveDifficultyString(m_UserRankingInfo.clearMapIndex) + " " + LocaleString.Find("Wave.Stage") + " " +m_UserRankingInfo.clearStage.ToString() + " ( " + m_UserRankingInfo.clearTimeToString + " )";
            wave.SetActive(true);
        }
        else if (!m_UserRankingInfo.IsRaid)
        {
            if (m_UserRankingInfo.IsTotalBattle)
            {
                // On the player's own row, the stage line appears only once a stage has been
                // cleared, and it shows user_RP to two decimals. For example, stage 12 with 45.678
                // gives the localized stage word followed by "12 (45.68%)". When clearStage is 0
                // or less, neither the label nor the wave object is touched.
                if (IsMyRank)
                {
                    if (0 < m_UserRankingInfo.clearStage)
                    {
                        Label_ClearTime_Value.text = string.Format("{0} {1} ({2:F2}%)", LocaleString.Find("Wave.Stage"), m_UserRankingInfo.clearStage.ToString(), m_UserRankingInfo.user_RP);

                        wave.SetActive(true);
                    }
                }
                else
                {
                    Label_ClearTime_Value.text = LocaleString.Find("Wave.Stage") + " " + m_UserRankingInfo.clearStage.ToString() + " ( " + m_UserRankingInfo.clearTimeToString + " )";
                    wave.SetActive(true);
                }
            }
            else
                wave.SetActive(false);
        }
        // The hero sprite comes from Table_Hero_Info, keyed by user_HeroIndex. When no record is
        // found, a fixed fallback sprite name is used instead.
        Record_Hero_Info heroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", m_UserRankingInfo.user_HeroIndex) as Record_Hero_Info;

        if (heroInfo == null)
        {
            Sprite_HeroItem.spriteName = "000";
        }
        else
        {
            Sprite_HeroItem.spriteName = heroInfo.HeroDescInfo.SpriteName;
        }
        Label_LV.text = "Lv." + m_UserRankingInfo.user_lv.ToString();
        Label_Nic.text = m_UserRankingInfo.user_name;

        // Arena total ranking passes the points into a localized format string. Arena friends
        // ranking deactivates the label, and this method never turns it back on for a reused row.
        // Any other ranking writes the points followed by a localized suffix.
        if (IsArenaTotalRank)
        {
            Label_RankPoint_value.text = string.Format(LocaleString.Find("Arena.Defense.Count"), m_UserRankingInfo.user_RankingPoint);
        }
        else if(IsArneaFriendsRank)
        {
            Label_RankPoint_value.gameObject.SetActive(false);
        }
        else
        {
            Label_RankPoint_value.text = m_UserRankingInfo.user_RankingPoint.ToString() + LocaleString.Find("Arena.point");
        }

        // Ranks 1 to 3 switch on their medal objects. Any other value, including 0 or a negative
        // rank, goes to the text branch; for example, 4 becomes "4" plus the localized rank
        // suffix.
        if (m_UserRankingInfo.user_Ranking == 1)
        {
            Sprite_Rank1.SetActive(true);
        }
        else if (m_UserRankingInfo.user_Ranking == 2)
        {
            Sprite_Rank2.SetActive(true);
        }
        else if (m_UserRankingInfo.user_Ranking == 3)
        {
            Sprite_Rank3.SetActive(true);
        }
        else
        {
            Label_Rank.text = m_UserRankingInfo.user_Ranking.ToString() + LocaleString.Find("Arena.rank");
        }

        // This block runs only when the league object is wired. FindRankInfo maps the ranking
        // points to a tier, and the league display is hidden when no tier matches.
        if (leagueRank != null)
        {
            if (m_UserRankingInfo.IsPvpLeague)
            {
                leagueRank.SetActive(true);

                Record_ArenaNetLeagueRankInfo info = Record_ArenaNetLeagueRankInfo.FindRankInfo(m_UserRankingInfo.user_RankingPoint);


                if (info == null)
                {
                    leagueRank.SetActive(false);
                }
                else
                {
                    // Overall rank picks the medal: 1 uses PvpLeagueRank1, 2 to 10 use
                    // PvpLeagueRank2, and 11 to 30 use PvpLeagueRank3. Each medal sprite name is
                    // "medal_" plus that console value, and the sub-rank text is left empty. Ranks
                    // above 30, or 0 and below, show the points tier sprite and its SubRank
                    // instead.
                    if (isTotal == true)
                    {
                        if (m_UserRankingInfo.user_Ranking == 1)
                        {
                            Sprite_LeagueRank4.spriteName = string.Format("medal_" + ConsoleValue.Find("PvpLeagueRank1").ToString());
                            Label_LeagueRank4.text = string.Empty;
                        }
                        else if (1 < m_UserRankingInfo.user_Ranking && 10 >= m_UserRankingInfo.user_Ranking)
                        {
                            Sprite_LeagueRank4.spriteName = string.Format("medal_" + ConsoleValue.Find("PvpLeagueRank2").ToString());
                            Label_LeagueRank4.text = string.Empty;
                        }
                        else if (10 < m_UserRankingInfo.user_Ranking && 30 >= m_UserRankingInfo.user_Ranking)
                        {
                            Sprite_LeagueRank4.spriteName = string.Format("medal_" + ConsoleValue.Find("PvpLeagueRank3").ToString());
                            Label_LeagueRank4.text = string.Empty;
                        }
                        else
                        {
                            Sprite_LeagueRank4.spriteName = info.SpriteName;
                            Label_LeagueRank4.text = info.SubRank;
                        }
                    }
                    else//친구 보상에서의 리그 랭킹표기
                    {
                        // The rank within the friend list comes from RankingManager and goes
                        // through the same 1, 2–10 and 11–30 medal thresholds as the overall rank.
                        int friendRank = RankingManager.instance.GetPvpLeagueRealRankingFriend(m_UserRankingInfo);

                        // A friend rank of 0 or above 30 falls back to the points-based tier.
                        if (friendRank == 0)
                        {
                            Sprite_LeagueRank4.spriteName = info.SpriteName;
                            Label_LeagueRank4.text = info.SubRank;
                        }
                        else if (friendRank == 1)
                        {
                            Sprite_LeagueRank4.spriteName = string.Format("medal_" + ConsoleValue.Find("PvpLeagueRank1").ToString());
                            Label_LeagueRank4.text = string.Empty;
                        }
                        else if (1 < friendRank && 10 >= friendRank)
                        {
                            Sprite_LeagueRank4.spriteName = string.Format("medal_" + ConsoleValue.Find("PvpLeagueRank2").ToString());
                            Label_LeagueRank4.text = string.Empty;
                        }
                        else if (10 < friendRank && 30 >= friendRank)
                        {
                            Sprite_LeagueRank4.spriteName = string.Format("medal_" + ConsoleValue.Find("PvpLeagueRank3").ToString());
                            Label_LeagueRank4.text = string.Empty;
                        }
                        else
                        {
                            Sprite_LeagueRank4.spriteName = info.SpriteName;
                            Label_LeagueRank4.text = info.SubRank;
                        }
                    }
                }
            }
            else
            {
                leagueRank.SetActive(false);
            }
        }


        // The reward check runs only when the icon is wired. By this point the record is known to
        // be non-null, which CheckReward relies on.
        if (null != Vote_Reward_Icon)
        {
            CheckReward();
        }
    }



    /// <summary>
    /// Label_Rank is emptied and turned white before the null check, so the text and colour left by
    /// a previous record do not survive.
    /// </summary>
    private void Use_New_Image(bool isTotal = false)
    {
        Label_Rank.text = string.Empty;
        Label_Rank.color = Color.white;

        if (m_UserRankingInfo == null)
            return;
        //명예의 전당 내 투표 중 출력되서는 안 됨
        if (PanelRoot.Contains<UIPanel_VoteRanking>() && PanelRoot.Get<UIPanel_VoteRanking>().VoteRankingList.activeSelf == false)
        {
            // Returning here happens before any other widget is written, so the rest of the row
            // keeps whatever it showed before.
            return;
        }
        // A ranking point of 0 counts as no entry: the name is blanked and the level shows "Lv.0".
        // The rank number and the point value are still written below.
        if (m_UserRankingInfo.user_RankingPoint != 0)
        {
            Label_Nic.text = m_UserRankingInfo.user_name;
            Label_LV.text = "Lv." + m_UserRankingInfo.user_lv.ToString();

        }
        else
        {
            Label_Nic.text = string.Empty;
            Label_LV.text = "Lv." + "0";
        }

        Label_Rank.text = m_UserRankingInfo.user_Ranking.ToString();
        Label_RankPoint_value.text = m_UserRankingInfo.user_RankingPoint.ToString();

        Sprite_Rank.gameObject.SetActive(true);

        // User_Image is activated only when ThumbNail is wired. Otherwise the profile block below
        // depends on the active state User_Image already had.
        if (null != ThumbNail)
        {
            ThumbNail.SetActive(true);
            User_Image.SetActive(true);
        }

        if (null != HeroIcon)
        {
            HeroIcon.SetActive(false);
        }

        if (null != User_Image && User_Image.activeSelf == true)
        {
            // On the player's own row, the image uses the local user's profile URL when the user
            // has points, and is hidden when they have none. Other users' URLs come from
            // HallOfHeroesManager.CurrentTotalInfoList, keyed by user_no. The URL is empty when
            // that entry's visibility flag is off. It is left as it was when the user has no
            // entry.
            if (m_UserRankingInfo.user_no == Player_Info.instance.User_no)
            {
                if (m_UserRankingInfo.user_RankingPoint != 0)
                {
                    User_Image.GetComponent<ImageDownLoader>().URL = KakaoLocalUser.Instance.profileImageUrl;
                }
                else
                {
                    User_Image.SetActive(false);
                }
            }
            else
            {

                if (HallOfHeroesManager.instance.CurrentTotalInfoList.Count != 0 && HallOfHeroesManager.instance.CurrentTotalInfoList.ContainsKey(m_UserRankingInfo.user_no))
                {
                    if (HallOfHeroesManager.instance.CurrentTotalInfoList[m_UserRankingInfo.user_no].bVisibleKaKao)
                    {
                        User_Image.GetComponent<ImageDownLoader>().URL = HallOfHeroesManager.instance.CurrentTotalInfoList[m_UserRankingInfo.user_no].profileImageUrl;
                    }
                    else
                    {
                        User_Image.GetComponent<ImageDownLoader>().URL = string.Empty;
                    }
                }
            }
        }
        if (null != Sprite_Button_Bg)
        {
            Sprite_Button_Bg.color = ColorPackage.color_latte;
            Sprite_Button_Bg.spriteName = spriteButton;
        }
        // Rank 1 is gold, 2 uses the default colour and 3 is copper, all three on the top-ranker
        // background. Every other rank gets a warm-gray rank sprite and a bright-gray background
        // with the other sprite.
        switch (m_UserRankingInfo.user_Ranking)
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

        if (null != Vote_Reward_Icon)
        {
            CheckReward();
        }
    }

    /// <summary>
    /// Expects a non-null record; both callers have already returned on null. A user_no of 0 clears
    /// the icon and leaves the nickname where it is.
    /// </summary>
    private void CheckReward()
    {
        if (bIsFirstSet == true)
        {
            prevPos = Label_Nic.transform.localPosition;
            bIsFirstSet = false;
        }

        if (0 != m_UserRankingInfo.user_no)
        {
            if (leagueRank != null && m_UserRankingInfo.IsPvpLeague)
            {
                // Narrows the nickname for league rows. Nothing here restores the width for rows
                // that are not league rows.
                Label_Nic.lineWidth = 80;
            }

            // When SetHeroVoteRanking returns true, the nickname moves right of prevPos by
            // IconWith. It keeps that shift even if one of the checks below clears the icon
            // afterwards. When it returns false, the nickname goes back to prevPos.
            if (Vote_Reward_Icon.SetHeroVoteRanking(m_UserRankingInfo.user_no))
            {
                Label_Nic.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconWith;

                if (m_UserRankingInfo.IsTotalBattle == true)
                {
                    // On the player's own row, the icon is cleared when the user has no progress.
                    // For total battle that means no stage cleared; for other rankings it means
                    // zero ranking points.
                    if (IsMyRank == true && 0 >= m_UserRankingInfo.clearStage)
                    {
                        Vote_Reward_Icon.Clear();
                    }
                }
                else
                {
                    if (m_UserRankingInfo.user_RankingPoint == 0 && IsMyRank == true)
                    {
                        Vote_Reward_Icon.Clear();
                    }
                }
            }
            else
            {
                Label_Nic.transform.localPosition = prevPos;
            }
        }
        else
        {
            Vote_Reward_Icon.Clear();
        }
    }

    /// <summary>
    /// TryLock(0.4f) rejects clicks that come too soon after a previous one. The record's own mode
    /// flags are checked first, in the order wave, monster, PvP league, total battle. Only after
    /// those is the return state taken from whichever ranking panel is open. If nothing matches,
    /// the return state is left unchanged, but OnVisit still runs once the lock has been acquired.
    /// </summary>
    private void OnClick_Visit()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;

        if (m_UserRankingInfo.IsWave)
        {
            if (PanelRoot.Contains<UIPanel_WaveRanking>())
            {
                // The friends tab chooses the friends return state; otherwise the overall list's
                // return state is used. The monster, league, arena and raid branches below follow
                // the same rule.
                if (PanelRoot.Get<UIPanel_WaveRanking>().Radio_FriendRankingList.isChecked==true)
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Wave_Firends;

                }
                else
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Wave;
                }
            }
        }
        else if (m_UserRankingInfo.IsMonster)
        {
            if (PanelRoot.Get<UIPanel_MonsterRanking>())
            {
                if (PanelRoot.Get<UIPanel_MonsterRanking>().Radio_FriendRankingList.isChecked==true)
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_MonsterFriend;
                }
                else
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Monster;
                }
            }
        }
        else if (m_UserRankingInfo.IsPvpLeague)
        {
            if (PanelRoot.Get<UIPanel_BattleArenaNetReward>())
            {
                if (PanelRoot.Get<UIPanel_BattleArenaNetReward>().Radio_LeagueFriendRanking.isChecked == true)
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNetLeagueFriend;
                }
                else
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNetLeague;
                }
            }
        }
        else if (m_UserRankingInfo.IsTotalBattle)
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_TotalBattle;
        }
        else if (PanelRoot.Contains<UIPanel_BattleRanking>())
        {
            if (PanelRoot.Get<UIPanel_BattleRanking>().Radio_FriendRankingList.isChecked == true)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena_Firends;
            }
            else
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena;
            }
        }
        else if (PanelRoot.Contains<UIPanel_VoteRanking>())
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_HallOfHeroes;
        }
        else if (PanelRoot.Contains<UIPanel_NetPlayRanking>())
        {
            if (PanelRoot.Get<UIPanel_NetPlayRanking>().Radio_FriendRankingList.isChecked==true)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_BossRaid_Firends;
            }
            else
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_BossRaid;
            }
        }

        VisitFriendManager.instance.OnVisit(m_UserRankingInfo.user_no, false);
    }
}
