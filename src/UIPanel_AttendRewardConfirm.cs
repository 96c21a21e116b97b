/*
 * Shows a confirmation for the current attendance reward by finding the reward rows for the
 * player's attendance count and turning on a matching icon and a localized text. Awake registers
 * the panel with PanelRoot, and Start clears the text and hides the listed icons before it calls
 * UpdateInfo. UpdateInfo branches on each matching row's reward type and, for several types, on
 * its item index. Each branch picks an icon and builds the label from locale keys, table records
 * and the row's amount. OnDestroy drops the serialized references, and OnClick_Close hides this
 * panel and the login event panel and calls the character state receiver's
 * OnOpen_Store_AfterNotice.
 */
using GameKernel;
using System;
using UnityEngine;

/// <summary>
/// The icon fields below are assigned on the prefab. Each reward row that matches turns on one of
/// them in UpdateInfo, or none when an inner switch has no case for the row's item index.
/// </summary>
[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_AttendRewardConfirm", "Anchor_Center")]
class UIPanel_AttendRewardConfirm : MonoBehaviour
{
    /// <summary>
    /// This is the panel's single text line. Start empties it and every branch of UpdateInfo
    /// overwrites it, so when several rows match the attendance count, the text from the last one
    /// enumerated is what remains.
    /// </summary>
    public UILabel Label;
    public GameObject SpriteCoin;
    public GameObject SpriteGem;
    public GameObject SpriteStamina;
    public GameObject SpriteHonor;
    public GameObject SpriteGuildPt;
    public GameObject SpriteLoyaltyPt;
    public GameObject SpriteCharacterStatusUp;
    public GameObject SpriteGrowthPocketCrystal;
    public GameObject SpriteGrowthPocketBigCrystal;
    public GameObject SpriteGrowthPocketNormal;
    public GameObject SpriteGrowthPocketRare;
    public GameObject SpriteGrowthPocketUnique;
    public GameObject SpriteGrowthPocketHighest;

    /// <summary>
    /// These are icons for point, hero, rune and selection rewards. Several of them are chosen by
    /// fixed lists of item indexes inside UpdateInfo rather than by an enum value.
    /// </summary>
    public GameObject SpriteFriendShip;
    public GameObject SpriteHero;
    public GameObject SpriteTranscendMaterial;
    public GameObject SpriteRune;
    public GameObject SpriteGoldRune;
    public GameObject SpriteExpPotion;
    public GameObject SpriteGoldPotion;
    public GameObject SpriteHeroSelect;
    public GameObject SpriteTranscendMaterialSelect;
    public GameObject SpriteRuneSelect;
    public GameObject SpriteRuneBigSelect;
    public GameObject SpriteRandomEvolutionTicket;
    public GameObject SpriteSoulStamp;

    /// <summary>
    /// There is one lucky box icon per premium lucky box grade: Normal, Rare and Unique map to 1, 2
    /// and 3 in that order.
    /// </summary>
    public GameObject SpriteLuckyBox_1;
    public GameObject SpriteLuckyBox_2;
    public GameObject SpriteLuckyBox_3;

    /// <summary>
    /// Grade, Package and Index serve the ItemGachaGrade, ItemPackage and ItemGachaIndex reward
    /// types. The other fields here cover karma, spirit stone, the four essences, the three enchant
    /// stones and the lucky box key.
    /// </summary>
    public GameObject SpriteEquipItemGrade;
    public GameObject SpriteEquipItemPackage;
    public GameObject SpriteEquipItemIndex;
    public GameObject SpriteKarma ;
    public GameObject SpriteSoulStone;
    public GameObject SpriteEssence_e;
    public GameObject SpriteEssence_n;
    public GameObject SpriteEssence_i;
    public GameObject SpriteEssence_f;
    public GameObject SpriteStrengthen_w;
    public GameObject SpriteStrengthen_e;
    public GameObject SpriteStrengthen_acc;
    public GameObject SpriteLuckyBox_key;

    /// <summary>
    /// These fragment icons are chosen by the row's E_ItemFragment value. The group also holds the
    /// dimension stone icon, used by a point reward, the fragment package icon and the Pig icon
    /// used by certain hero indexes.
    /// </summary>
    public GameObject Sprite_Fragment_weapon;
    public GameObject Sprite_Fragment_magicweapon;
    public GameObject Sprite_Fragment_helmet;
    public GameObject Sprite_Fragment_armor;
    public GameObject Sprite_Fragment_gloves;
    public GameObject Sprite_Fragment_cape;
    public GameObject Sprite_Fragment_pants;
    public GameObject Sprite_Fragment_boots;
    public GameObject Sprite_Fragment_dimension;
    public GameObject Sprite_Fragment_lottery;
    public GameObject Sprite_Fragment_select;
    public GameObject Sprite_Pig;

    /// <summary>
    /// These are the icons for the user point reset reward and the nickname change reward.
    /// </summary>
    public GameObject Sprite_State_Reset;
    public GameObject Sprite_Change_NickName;

	/// <summary>
	/// Awake runs before Start, so the panel is registered with PanelRoot before its content is
	/// filled in.
	/// </summary>
	private void Awake()
    {
        PanelRoot.Register(this);
	}

	/// <summary>
	/// Resets the view before filling it in. An empty label is what stays visible when no reward
	/// row matches the attendance count. Icons not switched off in this method keep the active
	/// state they have on the prefab.
	/// </summary>
	private void Start()
    {
        Label.text = string.Empty;

        // The icons start hidden so that, among these, only the one UpdateInfo turns on for the
        // matched row shows.
        SpriteCoin.SetActive( false);
        SpriteGem.SetActive( false);
        SpriteStamina.SetActive( false);
        SpriteHonor.SetActive( false);
        SpriteGuildPt.SetActive( false);
        SpriteLoyaltyPt.SetActive( false);

        SpriteFriendShip.SetActive( false);
        SpriteHero.SetActive( false);
        SpriteRune.SetActive( false);
        SpriteExpPotion.SetActive( false);
        SpriteGoldPotion.SetActive( false);

        SpriteHeroSelect.SetActive( false);
        SpriteRuneSelect.SetActive( false);
        SpriteRuneBigSelect.SetActive( false);
        SpriteSoulStamp.SetActive( false);

        SpriteLuckyBox_1.SetActive( false);
        SpriteLuckyBox_2.SetActive( false);
        SpriteLuckyBox_3.SetActive( false);

        SpriteGrowthPocketCrystal.SetActive( false);
        SpriteGrowthPocketBigCrystal.SetActive( false);
        SpriteGrowthPocketNormal.SetActive( false);
        SpriteGrowthPocketRare.SetActive( false);
        SpriteGrowthPocketUnique.SetActive( false);
        SpriteGrowthPocketHighest.SetActive( false);

        SpriteEquipItemGrade.SetActive( false);
        SpriteEquipItemPackage.SetActive( false);
        SpriteEquipItemIndex.SetActive( false);

        SpriteLuckyBox_key.SetActive( false);
        SpriteSoulStone.SetActive( false);
        SpriteEssence_e.SetActive( false);
        SpriteEssence_n.SetActive( false);
        SpriteEssence_i.SetActive( false);
        SpriteEssence_f.SetActive( false);
        SpriteStrengthen_w.SetActive( false);
        SpriteStrengthen_e.SetActive( false);
        SpriteStrengthen_acc.SetActive( false);
        Sprite_Fragment_weapon.SetActive( false);
        Sprite_Fragment_magicweapon.SetActive( false);
        Sprite_Fragment_helmet.SetActive( false);
        Sprite_Fragment_armor.SetActive( false);
        Sprite_Fragment_gloves.SetActive( false);
        Sprite_Fragment_cape.SetActive( false);
        Sprite_Fragment_pants.SetActive( false);
        Sprite_Fragment_boots.SetActive( false);
        Sprite_Fragment_dimension.SetActive( false);
        Sprite_State_Reset.SetActive(false);
        Sprite_Change_NickName.SetActive(false);
        SpriteKarma.SetActive(false);
        Sprite_Fragment_lottery.SetActive(false);
        Sprite_Fragment_select.SetActive(false);
        Sprite_Pig.SetActive(false);
        // This call has to stay after the SetActive(false) calls. If it ran earlier, they would
        // hide the icon it has just turned on.
        UpdateInfo();
	}
	
	/// <summary>
	/// Sets the label and every icon field to null when the panel is destroyed, so the component no
	/// longer holds references to those objects.
	/// </summary>
	private void OnDestroy()
    {
        Label = null;
        SpriteCoin = null;
        SpriteGem = null;
        SpriteStamina = null;
        SpriteHonor = null;
        SpriteGuildPt = null;
        SpriteLoyaltyPt = null;
        SpriteCharacterStatusUp = null;
        SpriteGrowthPocketCrystal = null;
        SpriteGrowthPocketBigCrystal = null;
        SpriteGrowthPocketNormal = null;
        SpriteGrowthPocketRare = null;
        SpriteGrowthPocketUnique = null;
        SpriteGrowthPocketHighest = null;
        SpriteFriendShip = null;
        SpriteHero = null;
        SpriteTranscendMaterial = null;
        SpriteRune = null;
        SpriteGoldRune = null;
        SpriteExpPotion = null;
        SpriteGoldPotion = null;
        SpriteHeroSelect = null;
        SpriteTranscendMaterialSelect = null;
        SpriteRuneSelect = null;
        SpriteRuneBigSelect = null;
        SpriteRandomEvolutionTicket = null;
        SpriteSoulStamp = null;
        SpriteLuckyBox_1 = null;
        SpriteLuckyBox_2 = null;
        SpriteLuckyBox_3 = null;
        SpriteEquipItemGrade = null;
        SpriteEquipItemPackage = null;
        SpriteEquipItemIndex = null;
        SpriteKarma = null;
        SpriteSoulStone = null;
        SpriteEssence_e = null;
        SpriteEssence_n = null;
        SpriteEssence_i = null;
        SpriteEssence_f = null;
        SpriteStrengthen_w = null;
        SpriteStrengthen_e = null;
        SpriteStrengthen_acc = null;
        SpriteLuckyBox_key = null;
        Sprite_Fragment_weapon = null;
        Sprite_Fragment_magicweapon = null;
        Sprite_Fragment_helmet = null;
        Sprite_Fragment_armor = null;
        Sprite_Fragment_gloves = null;
        Sprite_Fragment_cape = null;
        Sprite_Fragment_pants = null;
        Sprite_Fragment_boots = null;
        Sprite_Fragment_dimension = null;
        Sprite_State_Reset = null;
        Sprite_Change_NickName = null;
        Sprite_Fragment_lottery = null;
        Sprite_Fragment_select = null;
        Sprite_Pig = null;
    }

    /// <summary>
    /// Scans the attendance reward table for rows whose Index equals the manager's attendCount and
    /// handles each match in turn. There is no default branch, so a row whose Type or inner item
    /// index has no case changes nothing.
    /// </summary>
    private void UpdateInfo()
    {
        // The attendance count is compared directly with each row's Index, so a count of 5 selects
        // the rows whose Index is 5.
        int AttendIndex = AttendRewardManager.instance.attendCount;

        TableBase attendInfo = GameDatabase.FindTable("Table_Attend_Reward");
        Record_AttendInfo tempRecord = null;
        // The loop scans every record rather than stopping at the first match. A later row with
        // the same Index turns on its own icon too and overwrites the label.
        foreach (Record r in attendInfo.Values)
        {
            // Every record in this table must be a Record_AttendInfo. For any other type the as
            // cast gives null, and reading Index on the next line throws a NullReferenceException.
            tempRecord = r as Record_AttendInfo;
            if ((int)tempRecord.Index != AttendIndex)
                continue;

            // Type is converted through int to the reward enum. A value with no case falls out of
            // the switch without touching the view.
            switch ((AttachedItemJson.E_Type)(int)tempRecord.Type)
            {
                #region 청금석
                case AttachedItemJson.E_Type.Gold:
                    {
                        SpriteCoin.SetActive(true);
                        // The located string serves as the format pattern, with the amount as
                        // argument {0}. Where the number goes and how it is formatted therefore
                        // depend on the locale text.
                        Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeGold"),tempRecord.Amount.Value);
                        break;
                    }
                #endregion
                #region 대천수
                case AttachedItemJson.E_Type.Gemstone:
                    {
                        SpriteGem.SetActive(true);
                        Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeGem"), tempRecord.Amount.Value);
                        break;
                    }
                #endregion
                #region 포인트
                // For point rewards, ItemIndex does not name an item. It is read as E_PointType
                // and selects which kind of point is granted.
                case AttachedItemJson.E_Type.Point:
                    {
                        switch((AttachedItemJson.E_PointType)tempRecord.ItemIndex.Value)
                        {
                            // The stamina point reward uses the same SpriteStamina icon as the
                            // stamina potion reward further down.
                            case AttachedItemJson.E_PointType.Stamina:
                                {
                                    SpriteStamina.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeStamina"), tempRecord.Amount.Value);
                                }
                                break;
                            case AttachedItemJson.E_PointType.FriendShipPoint:
                                {
                                    SpriteFriendShip.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeFriendShip"), tempRecord.Amount.Value);
                                }
                                break;
                            case AttachedItemJson.E_PointType.HonorPoint:
                                {
                                    SpriteHonor.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeHonor"), tempRecord.Amount.Value);
                                }
                                break;
                            case AttachedItemJson.E_PointType.RandEvolutionTicket:
                                {
                                    SpriteRandomEvolutionTicket.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeRandomEvolutionTicket"), tempRecord.Amount.Value);
                                }
                                break;
                            case AttachedItemJson.E_PointType.SoulStamp:
                                {
                                    SpriteSoulStamp.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeSoulStamp"), tempRecord.Amount.Value);
                                }
                                break;
                            // From here on, the label is built as name, amount and the ForAmount
                            // text. The #,0 pattern adds group separators and no decimals, so an
                            // amount of 12500 shows as 12,500 under a culture that uses commas.
                            case AttachedItemJson.E_PointType.Karma:
                                {
                                    SpriteKarma.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.Karma"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                            case AttachedItemJson.E_PointType.PremiumLuckyBoxKey:
                                {
                                    SpriteLuckyBox_key.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.PremiumLuckyBox.Key"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                            case AttachedItemJson.E_PointType.SpiritStone:
                                {
                                    SpriteSoulStone.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.SoulStone"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                            case AttachedItemJson.E_PointType.elemIcePoint:
                                {
                                    SpriteEssence_i.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.IceEssence"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                            case AttachedItemJson.E_PointType.elemElectricPoint:
                                {
                                    SpriteEssence_e.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.ElectricEssence"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                            case AttachedItemJson.E_PointType.elemEarthPoint:
                                {
                                    SpriteEssence_n.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.EarthEssence"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                            case AttachedItemJson.E_PointType.elemFirePoint:
                                {
                                    SpriteEssence_f.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.FireEssence"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                            // The dimension stone arrives as a point type, but its icon is the
                            // fragment field Sprite_Fragment_dimension.
                            case AttachedItemJson.E_PointType.DimensionStone:
                                {
                                    Sprite_Fragment_dimension.SetActive(true);
                                    Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.DimensionStone"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                }
                                break;
                        }                        
                        break;
                    }
                #endregion
                #region 럭키박스
                // ItemIndex is read as E_PremiumLuckyBox. Each of the three grades has its own
                // icon and its own format string that takes the amount, and any other value leaves
                // the view unchanged.
                case AttachedItemJson.E_Type.PreminumLuckyBox:
                    {
                        switch((AttachedItemJson.E_PremiumLuckyBox)tempRecord.ItemIndex.Value)
                        {
                            case AttachedItemJson.E_PremiumLuckyBox.Normal:
                                {
                                    SpriteLuckyBox_1.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakePremiumLuckyBoxNormal"), tempRecord.Amount.Value);
                                }
                                break;
                            case AttachedItemJson.E_PremiumLuckyBox.Rare:
                                {
                                    SpriteLuckyBox_2.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakePremiumLuckyBoxRare"), tempRecord.Amount.Value);
                                }
                                break;
                            case AttachedItemJson.E_PremiumLuckyBox.Unique:
                                {
                                    SpriteLuckyBox_3.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakePremiumLuckyBoxUnique"), tempRecord.Amount.Value);
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region RuneGacha
                // For rune gacha, the gold rune list decides only the icon. The text comes from a
                // locale key built by appending the item index to the Mail.Gacha.Rune prefix.
                case AttachedItemJson.E_Type.RuneGacha:
                    {
                        bool bGoldRune = false;
                        // For example, ItemIndex 21 is in the list and shows SpriteGoldRune, while
                        // ItemIndex 24 is not and shows SpriteRune.
                        int[] goldRuneGachaIndexs = {23, 22, 21, 20, 28};
                        foreach(var v in goldRuneGachaIndexs)
                        {
                            // The loop compares the item index, cast to int, with each listed
                            // value and stops at the first hit.
                            if(v == (int)tempRecord.ItemIndex)
                            {
                                bGoldRune = true;
                                break;
                            }
                        }
                        
                        string reward = string.Empty;
                        // When the index has no key of its own, the generic Mail.Gacha.Rune.0 text
                        // is used and the amount is not shown.
                        if(LocaleString.Has("Mail.Gacha.Rune." + tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Gacha.Rune." + tempRecord.ItemIndex);
                            
                            // The count is appended only when the amount is above 1. An amount of
                            // 3 gives the name, a space, 3 and the ForAmount text, while an amount
                            // of 1 leaves the name on its own.
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Gacha.Rune.0");
                        if(bGoldRune)
                            SpriteGoldRune.SetActive(true);
                        else
                            SpriteRune.SetActive(true);

                        // The Get text is appended in every outcome of this case, including the
                        // fallback.
                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                #endregion
                #region RuneIndex                
                // This case uses the same gold list as rune gacha, but takes the display name from
                // the Table_Rune_Info record for ItemIndex.
                case AttachedItemJson.E_Type.RuneIndex:
                    {
                        bool bGoldRune = false;
                        int[] goldRuneGachaIndexs = {23, 22, 21, 20, 28};
                        foreach(var v in goldRuneGachaIndexs)
                        {
                            if(v == (int)tempRecord.ItemIndex)
                            {
                                bGoldRune = true;
                                break;
                            }
                        }
                        
                        string reward = string.Empty;
                        Record_Rune_Info runeRecord = GameDatabase.FindRecord("Table_Rune_Info", tempRecord.ItemIndex) as Record_Rune_Info;
                        // When no rune record is found, reward stays empty and the label shows
                        // only the Get text.
                        if (runeRecord != null)
                        {
                            reward = runeRecord.Name;
                            
                            if (1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        
                        if(bGoldRune)
                            SpriteGoldRune.SetActive(true);
                        else
                            SpriteRune.SetActive(true);

                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                #endregion
                #region RunePackage
                // Rune packages use their own list, 403 to 407. An index in it, such as 405, shows
                // the big selection icon, and any other index shows the regular rune selection
                // icon.
                case AttachedItemJson.E_Type.RunePackage:
                    {
                        bool bGoldRune = false;
                        int[] goldRuneGachaIndexs = {403, 404, 405, 406, 407};
                        foreach(var v in goldRuneGachaIndexs)
                        {
                            if(v == (int)tempRecord.ItemIndex)
                            {
                                bGoldRune = true;
                                break;
                            }
                        }
                        
                        if(bGoldRune)
                            SpriteRuneBigSelect.SetActive(true);
                        else
                            SpriteRuneSelect.SetActive(true);

                        string reward = string.Empty;
                        // A package index without its own key falls back to Mail.Package.Rune.0,
                        // again without the amount.
                        if(LocaleString.Has("Mail.Package.Rune." + tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Package.Rune." + tempRecord.ItemIndex);
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Package.Rune.0");
                        
                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                #endregion
                #region 영웅
                // The icon is chosen in three steps. Index 801 shows the transcend material icon,
                // indexes 7, 8, 501, 520 and 521 show Sprite_Pig, and anything else shows the hero
                // icon. The text uses the HeroMax locale keys with the same rule for showing the
                // amount as the rune cases.
                case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
                    {
                        int TranscendMaterialIndex = 801;   // TranscendMaterial 의 인덱스
                        if((int)tempRecord.ItemIndex == TranscendMaterialIndex)
                            SpriteTranscendMaterial.SetActive(true);
                        else if((int)tempRecord.ItemIndex == 8 || (int)tempRecord.ItemIndex == 7 || (int)tempRecord.ItemIndex == 501 || (int)tempRecord.ItemIndex == 520 || (int)tempRecord.ItemIndex == 521)
                            Sprite_Pig.SetActive(true);
                        else
                            SpriteHero.SetActive(true);
                        string reward = string.Empty;
                        // When the index has no HeroMax key of its own, the text falls back to
                        // Mail.Gacha.HeroMax.0 and leaves out the amount.
                        if(LocaleString.Has("Mail.Gacha.HeroMax."+tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Gacha.HeroMax."+tempRecord.ItemIndex);            
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Gacha.HeroMax.0");

                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                // This case has no Sprite_Pig check, so index 8 shows the hero icon here. The
                // label uses the Table_Hero_Info name, and a missing record leaves only the Get
                // text.
                case AttachedItemJson.E_Type.HeroGachaIndex:
                    {
                        int TranscendMaterialIndex = 801;   // TranscendMaterial 의 인덱스
                        if((int)tempRecord.ItemIndex == TranscendMaterialIndex)
                            SpriteTranscendMaterial.SetActive(true);
                        else
                            SpriteHero.SetActive(true);

                        string reward = string.Empty;
                        Record_Hero_Info heroRecord = GameDatabase.FindRecord("Table_Hero_Info",tempRecord.ItemIndex) as Record_Hero_Info;
                        if (heroRecord != null)
                        {
                            reward = heroRecord.Name;             
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        
                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                // The icon rules are the same as for HeroGachaGradeMaxLevel. Only the key family
                // differs: Mail.Gacha.Hero instead of Mail.Gacha.HeroMax, with fallback
                // Mail.Gacha.Hero.0.
                case AttachedItemJson.E_Type.HeroGachaGrade:
                    {
                        int TranscendMaterialIndex = 801;   // TranscendMaterial 의 인덱스
                        if((int)tempRecord.ItemIndex == TranscendMaterialIndex)
                            SpriteTranscendMaterial.SetActive(true);
                        else if((int)tempRecord.ItemIndex == 8 || (int)tempRecord.ItemIndex == 7 || (int)tempRecord.ItemIndex == 501 || (int)tempRecord.ItemIndex == 520 || (int)tempRecord.ItemIndex == 521)
                            Sprite_Pig.SetActive(true);
                        else
                            SpriteHero.SetActive(true);

                        string reward = string.Empty;
                        if(LocaleString.Has("Mail.Gacha.Hero."+tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Gacha.Hero."+tempRecord.ItemIndex);            
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Gacha.Hero.0");

                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                // Package index 8000 shows the transcend material selection icon, and any other
                // index shows the hero selection icon. The text follows the Mail.Package.Hero
                // keys, with Mail.Package.Hero.0 as the fallback.
                case AttachedItemJson.E_Type.HeroPackage:
                    {
                        int TranscendMaterialPackageIndex = 8000;   // TranscendMaterial 의 패키지인덱스
                        if((int)tempRecord.ItemIndex == TranscendMaterialPackageIndex)
                            SpriteTranscendMaterialSelect.SetActive(true);
                        else
                            SpriteHeroSelect.SetActive(true);

                        string reward = string.Empty;
                        if(LocaleString.Has("Mail.Package.Hero."+tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Package.Hero."+tempRecord.ItemIndex);            
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString()+ LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Package.Hero.0");

                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                    }
                    // Here the break sits after the case block. It ends the case the same way as
                    // the breaks placed inside the braces elsewhere.
                    break;
                #endregion
                #region 아이템
                // Potion rewards show fixed text without the amount, so the row's Amount does not
                // appear on screen for these three types.
                case AttachedItemJson.E_Type.StaminaPotion:
                    {
                        SpriteStamina.SetActive(true);
                        Label.text = LocaleString.Find("Lobby.AttendReward.TakeStaminaPotion");
                        break;
                    }                
		        case AttachedItemJson.E_Type.ExpPotion:
                    {
                        SpriteExpPotion.SetActive(true);
                        Label.text = LocaleString.Find("Lobby.AttendReward.TakeExpPotion");
                        break;
                    }
                case AttachedItemJson.E_Type.GoldPotion:
                    {
                        SpriteGoldPotion.SetActive(true);
                        Label.text = LocaleString.Find("Lobby.AttendReward.TakeGoldPotion");
                        break;
                    }
                #endregion
                #region 길드
                // ItemIndex is read as E_GuildType and picks guild points or loyalty points. Each
                // has a format string that takes the amount as {0}.
                case AttachedItemJson.E_Type.Clan:
                    {
                        switch((AttachedItemJson.E_GuildType)tempRecord.ItemIndex.Value)
                        {
                            case AttachedItemJson.E_GuildType.GuildPoint:
                                {
                                    SpriteGuildPt.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeGuildPt"),tempRecord.Amount.Value);
                                }
                                break;
                            case AttachedItemJson.E_GuildType.LoyaltyPoint:
                                {
                                    SpriteLoyaltyPt.SetActive(true);
                                    Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeLoyaltyPt"),tempRecord.Amount.Value);
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region 스텟초기화
                // This uses the same name, amount and ForAmount layout as the point rewards, but
                // passes the Amount field itself, not Amount.Value. The nickname case below does
                // the same.
                case AttachedItemJson.E_Type.UserPointReset:
                    {
                        Sprite_State_Reset.SetActive(true);
                        Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.UserLvExtensionResetTicket"), tempRecord.Amount, LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    }
                #endregion
                #region 닉네임변경
                case AttachedItemJson.E_Type.Nickname:
                    {
                        Sprite_Change_NickName.SetActive(true);
                        Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.NickNameChange"), tempRecord.Amount, LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    }
                #endregion
                #region 파티버프
                // The first format argument is computed from the item index: (ItemIndex minus
                // 5010) times 10. Index 5013 gives 30 and index 5010 gives 0. The amount is the
                // second argument, and the Get text follows.
                case AttachedItemJson.E_Type.CharacterStatusUp:
                    {
                        SpriteCharacterStatusUp.SetActive(true);
                        Label.text = string.Format(LocaleString.Find("Shop.Function.Buff.CharacterStatusUpTime.Msg"), ((int)tempRecord.ItemIndex - 5010) * 10, tempRecord.Amount) + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                #endregion
                #region 성장발전소
                // ItemIndex is read as E_GrowthPocket. The two crystal kinds show a period made
                // from the amount, and the four grades show the amount as a number.
                case AttachedItemJson.E_Type.GrowthPocket:
                    {
                        switch((AttachedItemJson.E_GrowthPocket)tempRecord.ItemIndex.Value)
                        {
                            case AttachedItemJson.E_GrowthPocket.Crystal:
                                {
                                    SpriteGrowthPocketCrystal.SetActive(true);
                                    // The crystal label is the name, a space, the text
                                    // TimeHelper.ConvertPeriod returns for the amount cast to int,
                                    // and then the Get text with no separator before it.
                                    Label.text = LocaleString.Find("Shop.GrowthCrystal") + " " + TimeHelper.ConvertPeriod((int)tempRecord.Amount) + LocaleString.Find("Lobby.AttendReward.Get");
                                }
                                break;
                            case AttachedItemJson.E_GrowthPocket.BigCrystal:
                                {
                                    SpriteGrowthPocketBigCrystal.SetActive(true);
                                    Label.text = LocaleString.Find("Shop.BigGrowthCrystal") + " " + TimeHelper.ConvertPeriod((int)tempRecord.Amount) + LocaleString.Find("Lobby.AttendReward.Get");
                                }
                                break;
                            case AttachedItemJson.E_GrowthPocket.Normal:
                                {
                                    SpriteGrowthPocketNormal.SetActive(true);
                                    // The grade labels put the amount with group separators on the
                                    // first line and the grade name on the second. An amount of
                                    // 1500 becomes 1,500, then a line break, the name and the Get
                                    // text.
                                    Label.text = string.Format("{0:#,0}\n{1}", tempRecord.Amount, LocaleString.Find("Shop.GrowthNormal")) + LocaleString.Find("Lobby.AttendReward.Get");
                                }
                                break;
                            case AttachedItemJson.E_GrowthPocket.Rare:
                                {
                                    SpriteGrowthPocketRare.SetActive(true);
                                    Label.text = string.Format("{0:#,0}\n{1}", tempRecord.Amount, LocaleString.Find("Shop.GrowthRare")) + LocaleString.Find("Lobby.AttendReward.Get");
                                }
                                break;
                            case AttachedItemJson.E_GrowthPocket.Unique:
                                {
                                    SpriteGrowthPocketUnique.SetActive(true);
                                    Label.text = string.Format("{0:#,0}\n{1}", tempRecord.Amount, LocaleString.Find("Shop.GrowthUnique")) + LocaleString.Find("Lobby.AttendReward.Get");
                                }
                                break;
                            case AttachedItemJson.E_GrowthPocket.Highest:
                                {
                                    SpriteGrowthPocketHighest.SetActive(true);
                                    Label.text = string.Format("{0:#,0}\n{1}", tempRecord.Amount, LocaleString.Find("Shop.GrowthHighest")) + LocaleString.Find("Lobby.AttendReward.Get");
                                }
                                break;
                        }
                        break;
                    }
                #endregion
                #region 아이템가챠                
                // ItemGachaGrade and ItemGachaIndex share the Mail.Gacha.EquipItem keys and
                // fallback, so the same item index gives the same text in both cases. Only the
                // icon differs.
                case AttachedItemJson.E_Type.ItemGachaGrade:
                    {
                        SpriteEquipItemGrade.SetActive(true);
                        string reward = string.Empty;
                        if(LocaleString.Has("Mail.Gacha.EquipItem."+tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Gacha.EquipItem."+tempRecord.ItemIndex);            
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Gacha.EquipItem.0");

                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                case AttachedItemJson.E_Type.ItemGachaIndex:
                    {
                        SpriteEquipItemIndex.SetActive(true);
                        string reward = string.Empty;
                        if(LocaleString.Has("Mail.Gacha.EquipItem."+tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Gacha.EquipItem."+tempRecord.ItemIndex);            
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Gacha.EquipItem.0");

                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                // Equipment packages use the Mail.Package.EquipItem keys and the package icon,
                // with the same rule for showing the amount and the fallback key ending in .0.
                case AttachedItemJson.E_Type.ItemPackage:
                    {
                        SpriteEquipItemPackage.SetActive(true);
                        string reward = string.Empty;
                        if(LocaleString.Has("Mail.Package.EquipItem."+tempRecord.ItemIndex))
                        {
                            reward = LocaleString.Find("Mail.Package.EquipItem."+tempRecord.ItemIndex);
                            if(1 < tempRecord.Amount.Value)
                                reward += " " + tempRecord.Amount.Value.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
                        }
                        else
                            reward = LocaleString.Find("Mail.Package.EquipItem.0");
                        
                        Label.text = reward + LocaleString.Find("Lobby.AttendReward.Get");
                        break;
                    }
                #endregion
                #region 강화석
                // ItemIndex is read as E_EnchantStone and picks the weapon, armor or accessory
                // stone. Each has its own icon and name, and an index without a case leaves the
                // view unchanged.
                case AttachedItemJson.E_Type.EnchantStone:
                    {
                        switch((AttachedItemJson.E_EnchantStone)tempRecord.ItemIndex.Value)
                        {
                            case AttachedItemJson.E_EnchantStone.Weapon:
                            {
                                SpriteStrengthen_w.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.WeaponStone"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount")); 
                                break;
                            }
                            case AttachedItemJson.E_EnchantStone.Aromr:
                            {
                                SpriteStrengthen_e.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.ArmorStone"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_EnchantStone.Accessory:
                            {
                                SpriteStrengthen_acc.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.AccStone"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                        }
                        break;                            
                    }
                #endregion
                #region 조각
                // ItemIndex is read as E_ItemFragment and picks one of eight equipment fragment
                // icons. Each label is the name, the amount with group separators and the
                // ForAmount text.
                case AttachedItemJson.E_Type.ItemFragment:
                    {
                        switch((AttachedItemJson.E_ItemFragment)tempRecord.ItemIndex.Value)
                        {
                            case AttachedItemJson.E_ItemFragment.AttackType:
                            {
                                Sprite_Fragment_weapon.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.WeaponPiece_AttackType"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_ItemFragment.MagicType:
                            {
                                Sprite_Fragment_magicweapon.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.WeaponPiece_MagicType"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_ItemFragment.Armor:
                            {
                                Sprite_Fragment_armor.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.BodyPiece"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_ItemFragment.Helmet:
                            {
                                Sprite_Fragment_helmet.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.HeadPiece"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_ItemFragment.Cape:
                            {
                                Sprite_Fragment_cape.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.CapePiece"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_ItemFragment.Gloves:
                            {
                                Sprite_Fragment_gloves.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.GlovesPiece"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_ItemFragment.Pants:
                            {
                                Sprite_Fragment_pants.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.PantsPiece"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                            case AttachedItemJson.E_ItemFragment.Boots:
                            {
                                Sprite_Fragment_boots.SetActive(true);
                                Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.ShoesPiece"), tempRecord.Amount.Value, LocaleString.Find("Shop.Mail.ForAmount"));
                                break;
                            }
                        }
                        break;
                    }

                    // In this case the located Desc text is a format pattern that receives the
                    // Amount, and the label gets no Get suffix. When the Desc key is missing, the
                    // fallback is Mail.Package.FragmentItem.1, which ends in 1 rather than 0 and
                    // is used as plain text without the amount.
                    case AttachedItemJson.E_Type.ItemFragmentPackage:
                    {
                        Sprite_Fragment_select.SetActive(true);
                        string reward = string.Empty;
                        if(LocaleString.Has("Mail.Package.FragmentItem.Desc."+tempRecord.ItemIndex))
                        {
                            reward = string.Format(LocaleString.Find("Mail.Package.FragmentItem.Desc."+tempRecord.ItemIndex), tempRecord.Amount); 
                        }
                        else
                            reward = LocaleString.Find("Mail.Package.FragmentItem.1");
                        Label.text = reward;
                        break;
                    }
                #endregion
            }
        }
    }

    #region UI EventHandler
    /// <summary>
    /// When UITouchBlocker.TryLock(0.4f) returns false, the click is ignored. Otherwise the handler
    /// hides the login event panel, calls OnOpen_Store_AfterNotice on the character state receiver,
    /// and hides this panel last, in that order.
    /// </summary>
    void OnClick_Close()
    {
        if ( UITouchBlocker.TryLock( 0.4f))
        {
            PanelRoot.Hide<UIPanel_AttendRewardLoginEvent>();          
            RootScript.Get<UIEventReceiver_SelectCharState>().OnOpen_Store_AfterNotice();
            PanelRoot.Hide( this);
        }
    }
    
    #endregion
}
