/*
 * Fills one row of the arena ranking list from an arena_top_rank record and opens a visit to that
 * user on click. Assigning ArenaUserInfo stores the record and at once redraws the rank, level,
 * nickname, remaining defence count and first hero's image, all parsed from the record's
 * '|'-separated pub_data. The click sets the back state of the character select receiver from the
 * ranking panel's friend tab before starting the visit.
 */
using UnityEngine;
using WebServiceLitJson;

public class UIItem_ArenaRanking : cUIScrollListBase {
    public UITextureFromAssetBundle Sprite_HeroItem;

    public UILabel Label_LV;
    public UILabel Label_Nic;
    public UILabel Label_Rank;
    public UILabel Label_DefPoint;
    public GameObject HeroIcon;
    public GameObject ThumbNail;
    public GameObject User_Image;

    public UISprite Sprite_Rank;
    public UISprite Sprite_BackGround;
    public UISprite Sprite_Button_Bg;

    public UIVoteRankingIcon Vote_Reward_Icon;

    /// <summary>
    /// Starts as an empty record, so the getter does not return null before the first assignment.
    /// </summary>
    private arena_top_rank arenaUserInfo = new arena_top_rank();

    public arena_top_rank ArenaUserInfo
    {
        set 
        { 
            arenaUserInfo = value;
            UpdateUserInfo(); 
        }
        get 
        {
            return arenaUserInfo;
        }
    }

    Vector3 prevPos;

    public bool IsMyRank = false;       // 내 순위인지 표시하는 변수.
    public bool IsArenaTotalRank = false;
    public bool IsArneaFriendsRank = false;
    void Start()
    {

    }

    void Update()
    {

    }

    void UpdateUserInfo()
    {
        Label_Rank.text = arenaUserInfo.rank + LocaleString.Find("Arena.rank");

        // Layout of pub_data as read here: field 0 is the level, field 1 the nickname, then five
        // fields per hero from index 2 onward.
        string[] arrayStr = arenaUserInfo.pub_data.Split('|');
        Label_LV.text =  "Lv." + arrayStr[0];
        Label_Nic.text = arrayStr[1];

        // A defence_cnt of exactly 127 hides the defence label. Otherwise the label shows the
        // configured maximum minus defence_cnt over that maximum; for example, a maximum of 5 and
        // a count of 2 gives 3 / 5.
        if (arenaUserInfo.defence_cnt == 127)
        {
            Label_DefPoint.text = string.Empty;
            Label_DefPoint.gameObject.SetActive(false);
        }
        else
        {
            Label_DefPoint.text = LocaleString.Find("Arena.Defence") + " " + (ConsoleValue.Find("ReNewArenaMaxDefence") - arenaUserInfo.defence_cnt) + " / " + ConsoleValue.Find("ReNewArenaMaxDefence")   + " " + LocaleString.Find("Common.Number");            
            Label_DefPoint.gameObject.SetActive(true);
        }
        

        CreateHeroDesc tempDesc = new CreateHeroDesc();
        int Index 	        = 2;
        int HeroCount       = 0;
        HeroInfo tempInfo;
        // Each pass reads five fields into a hero: index, level, transcend step, enchant and
        // essence step. Parsing stops at the end of the array or at a field starting with '-'.
        // Only the first hero's sprite is used.
        while (arrayStr.Length > Index)
        {
            if (arrayStr[Index].ToString().Substring(0, 1).Equals("-"))
                break;
            
            tempDesc.Clear();
            tempDesc.char_no = 0;
            tempDesc.char_index = int.Parse(arrayStr[Index++].ToString());
            tempDesc.char_level = int.Parse(arrayStr[Index++].ToString());
            tempDesc.transcend_Step = byte.Parse(arrayStr[Index++].ToString());
            tempDesc.enchant_lv = byte.Parse(arrayStr[Index++].ToString());

            tempInfo = Player_Info.instance.CreateHero(tempDesc);
            tempInfo.EssenceStemp_Step = int.Parse(arrayStr[Index++].ToString());

            if (0 == HeroCount)
            {
                Sprite_HeroItem.spriteName = tempInfo.SpriteName;
            }
            HeroCount++;
        }		
	}

    void OnClick_Visit()
    {
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        // Stores where the back button returns to: the friend arena list when the friend radio is
        // checked, and the general arena list otherwise.
        if (PanelRoot.Contains <UIPanel_BattleRanking>())
        {
            if (true == PanelRoot.Get<UIPanel_BattleRanking>().Radio_FriendRankingList.isChecked)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena_Firends;
            }
            else
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena;
            }
        }

        VisitFriendManager.instance.OnVisit(arenaUserInfo.user_no, false);
    }
}
