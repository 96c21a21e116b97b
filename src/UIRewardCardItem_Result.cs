/*
 * Shows one reward on a result screen, without any card flipping. Setting Gold, Honor or
 * RewardItemInfo stores the value and refreshes the display at once through UpdateInfo. A positive
 * gold amount takes priority over the assigned reward; otherwise the reward's type selects the
 * gold, hero, rune or honor display. Each display method activates the shared Item root, turns on
 * its own node and turns off the others. Item_Honor is null-checked, while the other nodes are
 * used directly.
 */
using UnityEngine;

public class UIRewardCardItem_Result : MonoBehaviour
{
    public GameObject Item;

    public GameObject Item_Gold;
    public UILabel label_ItemGoldAmount;

    public GameObject Item_Hero;
    public UITextureFromAssetBundle sprite_Item;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public UILabel label_Name;

    public GameObject Item_Rune;
    public UITextureFromAssetBundle sprite_RuneItem;
    public UITextureFromAssetBundle sprite_RuneBigItem;
    public UILabel label_RuneName;

    public GameObject rune;
    public GameObject rune_big;
    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;

    public GameObject Item_Honor;
    public UILabel label_ItemHonorAmount;

    /// <summary>
    /// Amounts set through Gold and Honor; while these are zero, the reward's own value is used
    /// instead.
    /// </summary>
    int gold = 0;
    int honor = 0;

    void OnDestroy() 
    {
        Item = null;

        Item_Gold = null;
        label_ItemGoldAmount = null;

        Item_Hero = null;
        sprite_Item = null;
        TypeIcon = null;
        ClassIcon = null;
        label_Name = null;

        Item_Rune = null;
        sprite_RuneItem = null;
        sprite_RuneBigItem = null;
        label_RuneName = null;

        rune = null;
        rune_big = null;
        runeClass = null;
        runeClass_big = null;

        Item_Honor = null;
        label_ItemHonorAmount = null;

        m_rewardItemInfo = null;

        m_heroInfo = null;

        m_runeInfo = null;
    }

    /// <summary>
    /// Any positive value makes UpdateInfo show gold, whichever reward is assigned before or after
    /// this call.
    /// </summary>
    public int Gold
    {
        set
        {
            gold = value;
            UpdateInfo();
        }
    }

    /// <summary>
    /// Honor only affects the display when the assigned reward is an HonorPoint type and gold is
    /// zero. Otherwise this setter just re-runs the current display.
    /// </summary>
    public int Honor
    {
        set
        {
            honor = value;
            UpdateInfo();
        }
    }

    public Candidate_RewardItem RewardItemInfo
    {
        get { return m_rewardItemInfo; }
        set
        {
            m_rewardItemInfo = value;
            
            UpdateInfo();
        }
    }


    void UpdateInfo()
    {
        // Gold is checked first, so the gold display works even with no reward assigned; for
        // example, Gold = 500 shows 500 gold even when the reward is a hero.
        if ( 0 < gold )
        {
            UpdateGoldInfo();
            return;
        }
        
        if ( null == m_rewardItemInfo )
            return;

        // Types other than these four leave the display unchanged.
        switch( m_rewardItemInfo.type )
        {
        case Candidate_RewardItem.eRewardType.Gold:
            UpdateGoldInfo();
            break;
        case Candidate_RewardItem.eRewardType.Hero:
            UpdateHeroInfo();
            break;
        case Candidate_RewardItem.eRewardType.Rune:
            UpdateRuneInfo();
            break;
        case Candidate_RewardItem.eRewardType.HonorPoint:
            UpdateHonorInfo();
            break;
        default:
            break;
        };
    }

    void UpdateGoldInfo()
    {
        Item.SetActive( true );

        Item_Rune.SetActive( false );
        Item_Hero.SetActive( false );
        Item_Gold.SetActive( true );

        if( null != Item_Honor )
            Item_Honor.SetActive( false );

        // A positive gold field wins over the reward's value, matching the priority in UpdateInfo.
        if( 0 < gold )
        {
            label_ItemGoldAmount.text = gold.ToString ("#,0") + " " + LocaleString.Find("Level.Window.LevelRewardPanel.Gold");
        }
        else
        {
            label_ItemGoldAmount.text = m_rewardItemInfo.value.ToString ( "#,0" ) + " " + LocaleString.Find( "Level.Window.LevelRewardPanel.Gold" );
        }
    }

    void UpdateHeroInfo()
    {
        Item.SetActive( true );

        Item_Hero.SetActive( true );
        Item_Gold.SetActive( false );
        Item_Rune.SetActive( false );

        if( null != Item_Honor )
            Item_Honor.SetActive( false );

        // Same lookup as the reward card: on failure the hero node stays active with its previous
        // contents, and an error is logged with the user, game, stage and requested index.
        m_heroInfo = Player_Info.instance.CreateHero_ByIndex( m_rewardItemInfo.value, 1, 0, 0, 0, 0, 0 );
            
        if ( null != m_heroInfo )
        {
            label_Name.text = m_heroInfo.Name;
            sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
            
            TypeIcon.SetActive( true );
            TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
            
            ClassIcon.SetActive( true );
            ClassIcon.GetComponent<UIClassIcon> ().SetHeroClass(m_heroInfo.recordHeroInfo);
        }

        if( m_heroInfo == null )
        {
            Debug.LogError(" InValid RewardCardItem_Result error " + " user_no :" + Player_Info.instance.User_no + " gameNo : " + StartLevel_Info.gameNo + "MissionIndex :" + StartLevel_Info.recordStageInfo.Index + "index : " + m_rewardItemInfo.value );
        }

    }

    void UpdateRuneInfo()
    {
        Item.SetActive( true );

        Item_Rune.SetActive( true );
        Item_Gold.SetActive( false );
        Item_Hero.SetActive( false );

        if( null != Item_Honor )
            Item_Honor.SetActive( false );

        // Gold-type runes use the big widget and every other type the small one, keeping only one
        // of them active. A null result from CreateRune leaves the rune node's previous contents
        // in place.
        m_runeInfo = Player_Info.instance.CreateRune ( m_rewardItemInfo.value, 1 );

        if ( null != m_runeInfo )
        {
            label_RuneName.text = m_runeInfo.Name;

            if( m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
            {
                if( rune.activeSelf)
                {
                    rune.SetActive(false);
                }

                sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                runeClass_big.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass_big.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;

                if(!rune_big.activeSelf)
                {
                    rune_big.SetActive(true);
                }

            }
            else
            {
                if( rune_big.activeSelf)
                {
                    rune_big.SetActive(false);
                }

                sprite_RuneItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
                
                runeClass.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;

                if(!rune.activeSelf)
                {
                    rune.SetActive(true);
                }
            }
        }
    }

    void UpdateHonorInfo()
    {
        Item.SetActive( true );

        Item_Rune.SetActive( false );
        Item_Hero.SetActive( false );
        Item_Gold.SetActive( false );

        if( null != Item_Honor )
        {
            Item_Honor.SetActive( true );

            // A positive honor field overrides the reward value. The grouped amount is followed
            // directly by the localized suffix with no space; for example, honor 2500 gives 2,500
            // followed by the AddHonorPt text. When Item_Honor is unassigned, the label isn't
            // touched.
            if( 0 < honor )
            {
                label_ItemHonorAmount.text = string.Format ( honor.ToString("#,0") + LocaleString.Find("Level.Window.LevelClear.Siege.AddHonorPt"));
            }
            else
            {
                label_ItemHonorAmount.text = string.Format ( m_rewardItemInfo.value.ToString("#,0") + LocaleString.Find("Level.Window.LevelClear.Siege.AddHonorPt"));
            }
        }
    }

    HeroInfo m_heroInfo = null;

    RuneInfo m_runeInfo = null;

    Candidate_RewardItem m_rewardItemInfo = null;
}
