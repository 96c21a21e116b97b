/*
 * Drives one face-down reward card on the level reward panel. Assigning RewardItemInfo starts a
 * coroutine that waits for a mail check when the reward is a hero or rune package, then routes by
 * reward type to one per-type display method. Each display method calls activateNode so that only
 * the matching reward node stays active, then fills that node's labels and sprites from the
 * reward's value and value_b. Update watches the card's Y rotation every frame to swap between the
 * item face and the question-mark back, and OpenCard tweens that rotation. Clicks go to
 * UIPanel_Level_Reward with Index only while the card is closed and SetClick has enabled them.
 */
using System.Collections;

using UnityEngine;

public class UIRewardCardItem : MonoBehaviour
{

    /// <summary>
    /// Position of this card, passed to UIPanel_Level_Reward.OnClick_Card so the panel knows which
    /// card was clicked.
    /// </summary>
    public int Index;

    public UIButton button;

    /// <summary>
    /// Root of the front face; Update hides it and shows Item_QuestionMark once the card has turned
    /// to 90 degrees or more.
    /// </summary>
    public GameObject Item;
    public GameObject Item_QuestionMark;
    public GameObject Item_Gold;
    public UILabel label_ItemGoldAmount;
    public GameObject Item_Gem;
    public UILabel label_ItemGemAmount;
    public GameObject Item_HonorPoint;
    public UILabel label_ItemHonorPoint;

    public GameObject Item_Hero;    
    
    public UITextureFromAssetBundle sprite_Item;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public UILabel label_Name;

    public GameObject sprite_gray;

    public GameObject Item_Rune;
    public UITextureFromAssetBundle sprite_RuneItem;
    public UITextureFromAssetBundle sprite_RuneBigItem;
    public UILabel label_RuneName;

    public GameObject Item_HeroPackage;
    public UILabel label_HeroPackage;

    public GameObject Item_RunePackage;
    public UILabel label_RunePackage;

    public GameObject rune;
    public GameObject rune_big;
    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;

    public GameObject Item_Event_Coin;
    public UILabel label_Event_Coin;

    public GameObject Item_Essence;
    public UILabel label_Essence;
    /// <summary>
    /// UpdateEssence indexes this by value_b minus one, so its four entries cover value_b 1 to 4.
    /// </summary>
    public GameObject[] Sprite_Essence = new GameObject[4];

    public GameObject Item_Karma;
    public UILabel label_Karma;

    public GameObject Item_SoulStamp;
    public UILabel label_SoulStamp;

    public GameObject Item_SoulStone;
    public UILabel label_SoulStone;

    public GameObject Item_LuckyBox;
    public UILabel label_LuckyBox;
    /// <summary>
    /// UpdateLuckyBox shows entry value_b minus one for value_b 1 to 3.
    /// </summary>
    public GameObject[] Sprite_LuckyBox = new GameObject[3];

    public GameObject Item_EnchantStone;
    public UILabel label_EnchantStone;
    /// <summary>
    /// UpdateEnchantStone shows entry value_b minus one for value_b 1 to 3.
    /// </summary>
    public GameObject[] Sprite_EnchantStone = new GameObject[3];

    public GameObject Item_EquipItem;
    public UILabel label_EquipItem;
    public UITextureFromAssetBundle Sprite_EquipItem;
    public UITextureFromAssetBundle sprite_EquipGrade;
    
    public GameObject Item_Potion;
    public UILabel label_Potion;
    /// <summary>
    /// UpdatePotion maps value_b 2, 3 and 4 to entries 0, 1 and 2.
    /// </summary>
    public GameObject[] Sprite_Potion = new GameObject[3];
    
    public GameObject fx_Select;

    /// <summary>
    /// True while the item face is turned toward the viewer, and OnClick ignores clicks in that
    /// state. It starts true, so a card can't be picked until OpenCard(false) turns it over.
    /// </summary>
    bool isOpen = true;

    /// <summary>
    /// Set only through SetClick; clicks are ignored until the panel enables them.
    /// </summary>
    bool isClickAvailable = false;

    void Start() 
    {
       // Matches the field initializer, so a freshly started card counts as open and can't be
       // clicked.
       isOpen = true;
    }

    void Update() 
    {
        // Unity reports eulerAngles.y in the range 0 to 360. During the 0 to 179 tween the back
        // therefore shows from 90 onward: at 120 the question mark is visible, and at 45 the item
        // is. A rotation of -10 reads as 350 and also shows the back.
        if( this.gameObject.transform.localRotation.eulerAngles.y >= 90f )
        {
            Item.SetActive( false );
            Item_QuestionMark.SetActive( true );
        }
        else
        {
            Item_QuestionMark.SetActive( false );
            Item.SetActive( true );
        }
    }

    /// <summary>
    /// Drops the serialized references and the cached reward, hero and rune data when the card is
    /// destroyed.
    /// </summary>
    void OnDestroy() 
    {
        button = null;

        Item = null;
        Item_QuestionMark = null;

        Item_Gold = null;
        label_ItemGoldAmount = null;

        Item_Gem = null;
        label_ItemGemAmount = null;

        Item_HonorPoint = null;
        label_ItemHonorPoint = null;

        Item_Hero = null;
        sprite_Item = null;
        TypeIcon = null;
        ClassIcon = null;
        label_Name = null;

        sprite_gray = null;

        Item_Rune = null;
        sprite_RuneItem = null;
        sprite_RuneBigItem = null;
        label_RuneName = null;

        Item_HeroPackage = null;
        label_HeroPackage = null;

        Item_RunePackage = null;
        label_RunePackage = null;

        rune = null;
        rune_big = null;
        runeClass = null;
        runeClass_big = null;

        Item_Event_Coin = null;
        label_Event_Coin = null;

        Item_Essence = null;
        label_Essence = null;
        Sprite_Essence = null;

        Item_Karma = null;
        label_Karma = null;

        Item_SoulStamp = null;
        label_SoulStamp = null;

        Item_SoulStone = null;
        label_SoulStone = null;

        Item_LuckyBox = null;
        label_LuckyBox = null;
        Sprite_LuckyBox = null;

        fx_Select = null;

        m_rewardItemInfo = null;

        m_heroInfo = null;

        m_runeInfo = null;

        Item_EnchantStone = null;
        label_EnchantStone = null;
        Sprite_EnchantStone = null;
    }


    /// <summary>
    /// For non-package rewards the coroutine reaches UpdateInfo before its first yield, so the card
    /// refreshes during the assignment itself. For hero and rune packages the refresh waits until
    /// the mail check finishes.
    /// </summary>
    public Candidate_RewardItem RewardItemInfo
    {
        get 
        {
            return m_rewardItemInfo;
        }
        set 
        {
            m_rewardItemInfo = value;

            StartCoroutine( Coroutine_UpdateInfo() );
        }
    }


    /// <summary>
    /// Shows the event-dungeon coin node with the count followed by the localized coin name; for
    /// example, CoinCount 5 gives "5 " followed by the Lobby.EventDungeon.Coin text. UpdateInfo
    /// also calls this for eventCoin rewards, passing the reward's value as the count.
    /// </summary>
    public void SetEventCoin( int CoinCount)
    {
        if( null != Item_Event_Coin)
        {
            Item_Event_Coin.SetActive(true);
        }

        if( null != label_Event_Coin )
        {
            label_Event_Coin.text = 
                string.Format("{0} {1}", CoinCount , LocaleString.Find("Lobby.EventDungeon.Coin"));
        }

        // Runs after the label is set and turns off every other reward node; Item_Event_Coin stays
        // on because the type matches.
        activateNode(Candidate_RewardItem.eRewardType.eventCoin);
    }

    /// <summary>
    /// Package rewards wait for MailManager's mail check, started through
    /// RootScript.StartRootCoroutine, to complete before UpdateInfo reads the package value. All
    /// other types go straight to UpdateInfo.
    /// </summary>
    IEnumerator Coroutine_UpdateInfo()
    {
        if( m_rewardItemInfo.type == Candidate_RewardItem.eRewardType.HeroPackage ||
            m_rewardItemInfo.type == Candidate_RewardItem.eRewardType.RunePackage )
        {
            yield return RootScript.StartRootCoroutine( MailManager.instance.Coroutine_MailCheck( true ) );
        }

        UpdateInfo();

        yield break;
    }


    void UpdateInfo()
    {
        // A null reward leaves the card untouched. Types without a case fall to the default and
        // also change nothing.
        if( null == m_rewardItemInfo )
            return;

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
        case Candidate_RewardItem.eRewardType.Gem:
            UpdateGemInfo();
            break;
        case Candidate_RewardItem.eRewardType.HonorPoint:
            UpdateHonorPoint();
            break;
        case Candidate_RewardItem.eRewardType.HeroPackage:
            UpdateHeroPackage();
            break;
        case Candidate_RewardItem.eRewardType.RunePackage:
            UpdateRunePackage();
            break;
        case Candidate_RewardItem.eRewardType.elemPoint:
            UpdateEssence();
            break;
        case Candidate_RewardItem.eRewardType.karma:
            UpdateKarmaPoint();
            break;
        case Candidate_RewardItem.eRewardType.soulStamp:
            UpdateSoulStamp();
            break;
        case Candidate_RewardItem.eRewardType.soulStone:
            UpdateSoulStone();
            break;
        case Candidate_RewardItem.eRewardType.LuckyBox:
            UpdateLuckyBox();
            break;
         case Candidate_RewardItem.eRewardType.enchantStone:
            UpdateEnchantStone();
            break;
        // The three equipment reward types share one node and one display method.
        case Candidate_RewardItem.eRewardType.equipItemIndex:
        case Candidate_RewardItem.eRewardType.equipItemPackage:
        case Candidate_RewardItem.eRewardType.equipItemGacha:
            UpdateEquipItem();
            break;
        case Candidate_RewardItem.eRewardType.eGrowthPotion:
            UpdatePotion();
            break;
        case Candidate_RewardItem.eRewardType.eventCoin:
             SetEventCoin(m_rewardItemInfo.value);
            break;
        default:
            break;
        };
    }

    /// <summary>
    /// Turns each assigned reward node on if it matches eType and off otherwise; null fields are
    /// skipped, so a card prefab may leave out nodes it never uses. The per-type display methods
    /// call this before filling their labels. Those that find their label null return first, which
    /// leaves the previously shown node as it was.
    /// </summary>
    void activateNode( Candidate_RewardItem.eRewardType eType )
    {
        // 아이템 종류 별 활성화
        if ( null != Item_Rune )
            Item_Rune.SetActive( eType == Candidate_RewardItem.eRewardType.Rune );
        if ( null != Item_Hero )
            Item_Hero.SetActive( eType == Candidate_RewardItem.eRewardType.Hero );
        if ( null != Item_Gold )
            Item_Gold.SetActive( eType == Candidate_RewardItem.eRewardType.Gold );
        if ( null != Item_Gem )
            Item_Gem.SetActive( eType == Candidate_RewardItem.eRewardType.Gem );
        if ( null != Item_HonorPoint )
            Item_HonorPoint.SetActive( eType == Candidate_RewardItem.eRewardType.HonorPoint );
        if ( null != Item_HeroPackage )
            Item_HeroPackage.SetActive( eType == Candidate_RewardItem.eRewardType.HeroPackage );
        if ( null != Item_RunePackage )
            Item_RunePackage.SetActive( eType == Candidate_RewardItem.eRewardType.RunePackage );

        // 각인포인트
        if( null != Item_Essence )
        {
            Item_Essence.SetActive( eType == Candidate_RewardItem.eRewardType.elemPoint );
        }

        // 용기의 표창
        if( null != Item_Karma )
        {
            Item_Karma.SetActive( eType == Candidate_RewardItem.eRewardType.karma );
        }

        // 무공의 표창
        if( null != Item_SoulStamp )
        {
            Item_SoulStamp.SetActive( eType == Candidate_RewardItem.eRewardType.soulStamp );
        }

        // 영혼석
        if( null != Item_SoulStone )
        {
            Item_SoulStone.SetActive( eType == Candidate_RewardItem.eRewardType.soulStone );
        }

        // 럭키박스
        if( null != Item_LuckyBox )
        {
            Item_LuckyBox.SetActive( eType == Candidate_RewardItem.eRewardType.LuckyBox );
        }

        // 강화석
        if( null != Item_EnchantStone )
        {
            Item_EnchantStone.SetActive( eType == Candidate_RewardItem.eRewardType.enchantStone );
        }

        if( null != Item_EquipItem )
        {
            // Active for any of the three equipment types, which is why UpdateEquipItem can always
            // pass equipItemGacha.
            Item_EquipItem.SetActive( eType == Candidate_RewardItem.eRewardType.equipItemIndex ||
                                      eType == Candidate_RewardItem.eRewardType.equipItemPackage ||
                                      eType == Candidate_RewardItem.eRewardType.equipItemGacha   
                                      );
        }

        if( null != Item_Potion )
        {
            Item_Potion.SetActive( eType == Candidate_RewardItem.eRewardType.eGrowthPotion );
        }

        // 이벤트던전 전용화폐
        if( null != Item_Event_Coin )
        {
            Item_Event_Coin.SetActive( eType == Candidate_RewardItem.eRewardType.eventCoin );
        }
    }


    /// <summary>
    /// Shows the gold amount with thousands grouping followed by the localized gold word. For
    /// example, value 12000 gives "12,000 " followed by the Level.Window.LevelRewardPanel.Gold text
    /// under a comma-grouping culture. A missing label aborts before any node changes.
    /// </summary>
    void UpdateGoldInfo()
    {
        if ( null == label_ItemGoldAmount )
            return;

        activateNode( Candidate_RewardItem.eRewardType.Gold );

        label_ItemGoldAmount.text = m_rewardItemInfo.value.ToString ( "#,0" ) + " " + LocaleString.Find( "Level.Window.LevelRewardPanel.Gold" );
    }

    /// <summary>
    /// Same pattern as UpdateGoldInfo, using the Tower.Reward.Gem text.
    /// </summary>
    void UpdateGemInfo()
    {
        if ( null == label_ItemGemAmount )
            return;

        activateNode( Candidate_RewardItem.eRewardType.Gem );

        label_ItemGemAmount.text = m_rewardItemInfo.value.ToString ( "#,0" ) + " " + LocaleString.Find( "Tower.Reward.Gem" );
    }
    
    /// <summary>
    /// Same pattern as UpdateGoldInfo, using the Arena.point text.
    /// </summary>
    void UpdateHonorPoint()
    {
        if ( null == label_ItemHonorPoint )
            return;

        activateNode( Candidate_RewardItem.eRewardType.HonorPoint );

        label_ItemHonorPoint.text = m_rewardItemInfo.value.ToString ( "#,0" ) + " " + LocaleString.Find( "Arena.point" );
    }

    /// <summary>
    /// The label is a locale lookup whose key is built from the value; for example, value 3 looks
    /// up Mail.Package.Hero.3. The number itself isn't displayed.
    /// </summary>
    void UpdateHeroPackage()
    {
        if ( null == label_HeroPackage )
            return;

        activateNode( Candidate_RewardItem.eRewardType.HeroPackage );

        label_HeroPackage.text = LocaleString.Find( string.Format( "Mail.Package.Hero.{0}", m_rewardItemInfo.value ) );
    }

    /// <summary>
    /// Same as UpdateHeroPackage, with keys of the form Mail.Package.Rune.{value}.
    /// </summary>
    void UpdateRunePackage()
    {
        if ( null == label_RunePackage )
            return;

        activateNode( Candidate_RewardItem.eRewardType.RunePackage );

        label_RunePackage.text = LocaleString.Find( string.Format( "Mail.Package.Rune.{0}", m_rewardItemInfo.value ) );
    }

    /// <summary>
    /// Builds a HeroInfo from the reward value through Player_Info, with the other arguments fixed,
    /// then fills the name, portrait, type icon and class icon from its record. The node is
    /// activated before the lookup. If no hero comes back, the node keeps its previous contents and
    /// an error is logged with the user number, game number, stage index and requested value.
    /// </summary>
    void UpdateHeroInfo()
    {
        activateNode( Candidate_RewardItem.eRewardType.Hero );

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
            Debug.LogError(" InValid RewardCardItem error " + " user_no :" + Player_Info.instance.User_no + " gameNo : " + StartLevel_Info.gameNo + "MissionIndex :" + StartLevel_Info.recordStageInfo.Index + "index : " + m_rewardItemInfo.value );
        }
    }

    /// <summary>
    /// Gold-type runes use the big rune widget and every other type uses the small one, with only
    /// one of the two left active. The activeSelf checks skip SetActive when the state already
    /// matches. If CreateRune returns null, the node stays active with its previous contents and
    /// nothing is logged.
    /// </summary>
    void UpdateRuneInfo()
    {
        activateNode( Candidate_RewardItem.eRewardType.Rune );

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

    /// <summary>
    /// Shows the essence node without setting its label or icon; UpdateInfo routes elemPoint to
    /// UpdateEssence instead.
    /// </summary>
    void UpdateEssentionPoint()
    {
        activateNode( Candidate_RewardItem.eRewardType.elemPoint );
    }

    /// <summary>
    /// Unlike the gold and gem labels, this one puts the localized name before the grouped amount.
    /// </summary>
    void UpdateKarmaPoint()
    {
        if ( null == label_Karma ) return;

        activateNode( Candidate_RewardItem.eRewardType.karma );

        label_Karma.text = LocaleString.Find ( "Common.Karma" ) + " " + m_rewardItemInfo.value.ToString("#,0");
    }

    /// <summary>
    /// value_b selects the element: values 1 to 4 map to sprite entries 0 to 3 and their locale
    /// keys, with value shown as the grouped amount. For example, value_b 3 and value 1500 show
    /// entry 2 and the Common.EarthEssence text followed by 1,500. All four sprites are hidden
    /// first so only the chosen one remains. Any other value_b logs an error and leaves every
    /// sprite hidden and the label unchanged.
    /// </summary>
    void UpdateEssence()
    {
        if ( null == label_Essence )
            return;

        activateNode( Candidate_RewardItem.eRewardType.elemPoint );

        Sprite_Essence[0].SetActive(false);
        Sprite_Essence[1].SetActive(false);
        Sprite_Essence[2].SetActive(false);
        Sprite_Essence[3].SetActive(false);

        switch (m_rewardItemInfo.value_b)
        {
            case 1: Sprite_Essence[0].SetActive(true);
                label_Essence.text = LocaleString.Find("Common.IceEssence") + " " + m_rewardItemInfo.value.ToString("#,0");
                break;
            case 2: Sprite_Essence[1].SetActive(true);
                label_Essence.text = LocaleString.Find("Common.ElectricEssence") + " " + m_rewardItemInfo.value.ToString("#,0");
                break;
            case 3: Sprite_Essence[2].SetActive(true);
                label_Essence.text = LocaleString.Find("Common.EarthEssence") + " " + m_rewardItemInfo.value.ToString("#,0");
                break;
            case 4: Sprite_Essence[3].SetActive(true);
                label_Essence.text = LocaleString.Find("Common.FireEssence") + " " + m_rewardItemInfo.value.ToString("#,0");
                break;
            default: Debug.LogError("UpdateEssence() : value_b = " + m_rewardItemInfo.value_b);
                break;
        }
    }

    /// <summary>
    /// Same pattern as UpdateEssence, with three grades keyed by value_b 1 to 3. Other values hide
    /// every grade sprite and keep the old label, without logging.
    /// </summary>
    void UpdateLuckyBox()
    {
        if (null == label_LuckyBox)
            return;

        activateNode(Candidate_RewardItem.eRewardType.LuckyBox);

        Sprite_LuckyBox[0].SetActive(false);
        Sprite_LuckyBox[1].SetActive(false);
        Sprite_LuckyBox[2].SetActive(false);

        switch (m_rewardItemInfo.value_b)
        {
            case 1: Sprite_LuckyBox[0].SetActive(true);
                label_LuckyBox.text = LocaleString.Find("Shop.PremiumLuckyBox.Normal") + " " + m_rewardItemInfo.value.ToString("#,0");
                break;
            case 2: Sprite_LuckyBox[1].SetActive(true);
                label_LuckyBox.text = LocaleString.Find("Shop.PremiumLuckyBox.Rare") + " " + m_rewardItemInfo.value.ToString("#,0");
                break;
            case 3: Sprite_LuckyBox[2].SetActive(true);
                label_LuckyBox.text = LocaleString.Find("Shop.PremiumLuckyBox.Unique") + " " + m_rewardItemInfo.value.ToString("#,0");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Label is the localized Common.CrushStamp name, a space, then the grouped amount.
    /// </summary>
    void UpdateSoulStamp()
    {
        if ( null == label_SoulStamp )
            return;
        
        activateNode( Candidate_RewardItem.eRewardType.soulStamp );
        
        label_SoulStamp.text = LocaleString.Find ( "Common.CrushStamp" ) + " " + m_rewardItemInfo.value.ToString("#,0");
    }

    /// <summary>
    /// Label is the localized Shop.SoulStone name, a space, then the grouped amount.
    /// </summary>
    void UpdateSoulStone()
    {
        if ( null == label_SoulStone )
            return;
        
        activateNode( Candidate_RewardItem.eRewardType.soulStone );
        
        label_SoulStone.text = LocaleString.Find ( "Shop.SoulStone" ) + " "  + m_rewardItemInfo.value.ToString("#,0");
    }

    /// <summary>
    /// value_b 1 to 3 picks the stone sprite and a fixed label text rather than a locale lookup,
    /// followed by the grouped amount. Other values hide all three sprites and leave the label as
    /// it was.
    /// </summary>
    void UpdateEnchantStone()
    {
        if ( null == label_EnchantStone )
            return;

        activateNode( Candidate_RewardItem.eRewardType.enchantStone );

        Sprite_EnchantStone[0].SetActive(false);
        Sprite_EnchantStone[1].SetActive(false);
        Sprite_EnchantStone[2].SetActive(false);

        switch (m_rewardItemInfo.value_b)
        {
            case 1: Sprite_EnchantStone[0].SetActive(true);
                label_EnchantStone.text = "무기 강화석 " + m_rewardItemInfo.value.ToString("#,0");
                break;
            case 2: Sprite_EnchantStone[1].SetActive(true);
                label_EnchantStone.text = "방어구 강화석 " + m_rewardItemInfo.value.ToString("#,0");
                break;
            case 3: Sprite_EnchantStone[2].SetActive(true);
                label_EnchantStone.text = "장신구 강화석 " + m_rewardItemInfo.value.ToString("#,0");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Looks up the equipment record in Table_EquipItem_Info by the reward value and copies its
    /// sprite, grade sprite and name onto the node. RewardItemInfo's getter returns the same
    /// m_rewardItemInfo the other display methods read.
    /// </summary>
    void UpdateEquipItem()
    {
        if ( null == label_EquipItem )
            return;
        
        Record_EquipItem_Info equipItemInfo = (GameKernel.GameDatabase.FindRecord("Table_EquipItem_Info", RewardItemInfo.value) as Record_EquipItem_Info);

        activateNode( Candidate_RewardItem.eRewardType.equipItemGacha );

        Sprite_EquipItem.spriteName = equipItemInfo.SpriteName;
        sprite_EquipGrade.spriteName = equipItemInfo.GradeSpriteName;
        label_EquipItem.text = equipItemInfo.Name;
    }

    /// <summary>
    /// value_b 2, 3 and 4 select sprite entries 0, 1 and 2 and the matching locale key; the amount
    /// in value isn't displayed. Any other value_b leaves all three sprites hidden and the label
    /// unchanged.
    /// </summary>
    void UpdatePotion()
    {
        if ( null == label_Potion )
            return;
        
        activateNode( Candidate_RewardItem.eRewardType.eGrowthPotion );

         Sprite_Potion[0].SetActive(false);
         Sprite_Potion[1].SetActive(false);
         Sprite_Potion[2].SetActive(false);

         switch (m_rewardItemInfo.value_b)
         {
             case 2: Sprite_Potion[0].SetActive(true);
                 label_Potion.text = LocaleString.Find("Shop.Mail.GrowthNormal");
                 break;

             case 3: Sprite_Potion[1].SetActive(true);
                 label_Potion.text = LocaleString.Find("Shop.Mail.GrowthRare");
                 break;

             case 4: Sprite_Potion[2].SetActive(true);
                 label_Potion.text = LocaleString.Find("Shop.Mail.GrowthUnique");
                 break;
         }
    }

    /// <summary>
    /// Forwards the click only when the card is face down (isOpen false) and the panel has enabled
    /// clicking through SetClick.
    /// </summary>
    void OnClick()
    {
        if( isOpen )
            return;

        if( !isClickAvailable )
            return;

        PanelRoot.Get<UIPanel_Level_Reward>().OnClick_Card( Index );
    }

    /// <summary>
    /// Hides the gray overlay; OnDisable shows it again.
    /// </summary>
    public void OnSelect()
    {
        sprite_gray.SetActive( false );
    }

    /// <summary>
    /// Unity calls this whenever the component or its object is disabled, so a card that is turned
    /// off comes back grayed.
    /// </summary>
    public void OnDisable()
    {
        sprite_gray.SetActive( true );
    }

    /// <summary>
    /// OpenCard(true) plays the tween in reverse toward 0 degrees, where Update shows the item, and
    /// marks the card open. OpenCard(false) plays forward toward 179 degrees, where the question
    /// mark shows, and marks the card closed so it becomes clickable. isOpen changes immediately,
    /// before the tween finishes.
    /// </summary>
    public void OpenCard( bool i_flag )
    {
        if( i_flag )
        {
            TweenRotation( false );
            isOpen = true;
        }
        else
        {
            TweenRotation( true );
            isOpen = false;
        }
    }

    public void SetClick( bool clickAvailable )
    {
        isClickAvailable = clickAvailable;
    }

    /// <summary>
    /// Needs a TweenRotation component on the same object. from and to are reset on every call, so
    /// Play(true) runs toward 179 degrees and Play(false) back toward 0, following UITweener's
    /// forward flag.
    /// </summary>
    void TweenRotation( bool i_bActive )
    {
        TweenRotation tween_rotate = gameObject.GetComponent<TweenRotation> ();
        tween_rotate.method = UITweener.Method.EaseInOut;
        tween_rotate.from = new Vector3( 0, 0, 0 );
        tween_rotate.to = new Vector3( 0, 179, 0 );

        tween_rotate.Play( i_bActive );
    }

    /// <summary>
    /// Hero built by the most recent UpdateHeroInfo call; it is null if that lookup failed.
    /// </summary>
    HeroInfo m_heroInfo = null;

    RuneInfo m_runeInfo = null;

    /// <summary>
    /// Backing field for RewardItemInfo; every display method reads the current reward from it.
    /// </summary>
    Candidate_RewardItem m_rewardItemInfo = null;

   
}
