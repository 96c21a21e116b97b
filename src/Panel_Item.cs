/*
 * Turns game data into list items and reward cells for the game's NGUI screens. Callers set a data
 * field first (reward type, index and amount, a material item, a hero, a slot state or a stage)
 * and then call UpdateInfo. UpdateInfo turns on the matching icon objects and fills the labels
 * with text looked up through LocaleString. Click handlers on the party slot, stage row and number
 * button pass the user's choice to panels fetched through PanelRoot or to a referenced password
 * panel. Each OnDestroy clears the references it holds, and the scroll-list items call the base
 * OnDestroy first.
 */
using UnityEngine;
using System.Text;
using System;

/// <summary>
/// Shows one reward as a single icon plus a line of localized text. The caller sets rewardType,
/// rewardIndex and rewardAmount, and spriteName where a reward kind has other icons, and then calls
/// UpdateInfo.
/// </summary>
public class UIItem_LuckyBoxReward : MonoBehaviour
{
    /// <summary>
    /// Compared by exact string in the gacha and package branches to choose another icon; the empty
    /// default always falls through to the standard icon.
    /// </summary>
    public string spriteName = string.Empty;
    public GameObject stamina;
    public GameObject gold;
    public GameObject Karma;
    public GameObject heroGacha;
    public GameObject runeGacha;
    public GameObject runeSelect;
    public GameObject honorPt;
    public GameObject heroSelect;
    public GameObject expPotion;
    public GameObject goldruneSelect;
    public GameObject goldruneGacha;
    public GameObject pig;
    public GameObject e_f;
    public GameObject e_i;
    public GameObject e_n;
    public GameObject e_e;
    public GameObject NormalBox;
    public GameObject RareBox;
    public GameObject UniqueBox;
    public GameObject LuckyRune;
    public GameObject runeGachaGold;
    public GameObject runeSelectGold;
    public GameObject Transcendence;
    public GameObject TranscendenceSelect;
    public GameObject CharacterStatusUp;
    public GameObject GrowthNormal;
    public GameObject GrowthRare;
    public GameObject GrowthUnique;
    public GameObject Enchant_Weapon;
    public GameObject Enchant_Armor;
    public GameObject Enchant_Acc;
    public GameObject GrowthHighest;
    public GameObject EquipItem_Grade;

    public UISprite sprite_Item;
    public UILabel  Label_text;

    /// <summary>
    /// Cast to AttachedItemJson.E_Type. rewardIndex is read as a sub-enum for Point,
    /// PreminumLuckyBox, GrowthPocket and EnchantStone, and as a localization key suffix for the
    /// gacha, package and item-grade rewards.
    /// </summary>
    public int rewardType;
    public int rewardIndex;
    public int rewardAmount;

    /// <summary>
    /// Clears every serialized reference; a newly added GameObject field gets cleared only if it is
    /// also listed here.
    /// </summary>
    private void OnDestroy()
    {
        stamina = null;
		gold = null;
		Karma = null;
		heroGacha = null;
		runeGacha = null;
        runeSelect = null;
        honorPt = null;
		heroSelect = null;
        expPotion = null;
        goldruneSelect = null;
        goldruneGacha = null;
        pig = null;
		e_f = null;
		e_i = null;
		e_n = null;
		e_e = null;
		NormalBox = null;
		RareBox = null;
		UniqueBox = null;
        LuckyRune = null;
        runeGachaGold = null;
        runeSelectGold = null;
        Transcendence = null;
        TranscendenceSelect = null;
		CharacterStatusUp = null;
		GrowthNormal = null;
		GrowthRare = null;
		GrowthUnique = null;
		Enchant_Weapon = null;
		Enchant_Armor = null;
		Enchant_Acc = null;
		GrowthHighest = null;
		EquipItem_Grade = null;
		sprite_Item = null;
		Label_text = null;
    }

    /// <summary>
    /// Picks one branch by rewardType, builds strReward and turns on one icon. Nothing here turns
    /// an icon off, so an icon turned on by an earlier call stays on. A rewardType with no case
    /// leaves strReward empty and clears the label.
    /// </summary>
    public void UpdateInfo( )
    {
        string strReward = String.Empty;

        switch( (AttachedItemJson.E_Type)rewardType )
        {
            case AttachedItemJson.E_Type.Gold:
                // "#,0" groups thousands with the current culture's separator, so 12345 becomes
                // "12,345" before the gold suffix is added.
                strReward = String.Format(rewardAmount.ToString("#,0") + LocaleString.Find("Shop.Gold"));
                gold.SetActive(true);
                break;
            case AttachedItemJson.E_Type.HeroGachaGrade:
                {
                    string strMailType = string.Empty;
                    // Falls back to the ".0" entry when no key exists for this index; with
                    // rewardIndex 3 it tries "Mail.Gacha.Hero.3" first. The amount below is
                    // appended without digit grouping, unlike the Gold and Point text.
                    if( LocaleString.Has( "Mail.Gacha.Hero."+rewardIndex) )
                    {
                        strMailType = String.Format(LocaleString.Find("Mail.Gacha.Hero."+rewardIndex));
                    }
                    else
                    {
                        strMailType = LocaleString.Find("Mail.Gacha.Hero.0");
                    }
                    strReward = String.Format( strMailType + " " + rewardAmount + LocaleString.Find("Shop.Mail.ForAmount") );
                    // spriteName picks the pig or transcendence icon, and any other value shows
                    // the standard hero gacha icon.
                    if (spriteName == "lottery_pig")
                    {
                        pig.SetActive(true);
                    }
                    else if(spriteName == "lottery_transcendence")
                    {
                        Transcendence.SetActive(true);
                    }
                    else
                    {
                        heroGacha.SetActive(true);
                    }
                }
                break;
            case AttachedItemJson.E_Type.HeroPackage:
                {
                    string strMailType = string.Empty;
                    // Uses the same key fallback as the hero gacha branch, with
                    // "Mail.Package.Hero." and ".0" when the indexed key is missing.
                    if( LocaleString.Has( "Mail.Package.Hero."+rewardIndex) )
                    {
                        strMailType = String.Format(LocaleString.Find("Mail.Package.Hero."+rewardIndex));
                    }
                    else
                    {
                        strMailType = String.Format(LocaleString.Find("Mail.Package.Hero.0"));
                    }
                    strReward = String.Format( strMailType + " " + rewardAmount + LocaleString.Find("Shop.Mail.ForAmount") );
                    // Only this exact sprite name switches to the transcendence-select icon.
                    if (spriteName == "lottery_transcendenceSelect")
                    {
                        TranscendenceSelect.SetActive(true);
                    }
                    else
                    {
                        heroSelect.SetActive(true);
                    }
                }
                break;
            case AttachedItemJson.E_Type.RunePackage:
                {
                    string strMailType = string.Empty;
                    // Uses the same key fallback under "Mail.Package.Rune.".
                    if( LocaleString.Has( "Mail.Package.Rune."+rewardIndex) )
                    {
                        strMailType = String.Format(LocaleString.Find("Mail.Package.Rune."+rewardIndex));
                    }
                    else
                    {
                        strMailType = String.Format(LocaleString.Find("Mail.Package.Rune.0"));
                    }
                    strReward = String.Format( strMailType + " " + rewardAmount + LocaleString.Find("Shop.Mail.ForAmount") );
                    runeSelect.SetActive(true);
                    if (spriteName == "lottery_goldrune_select")
                    {
                        runeSelectGold.SetActive(true);
                    }
                    else
                    {
                        runeSelect.SetActive(true);
                    }
                }
                break;
            case AttachedItemJson.E_Type.Point:
                // rewardIndex is read as a point type here. Any point type without a case leaves
                // the text empty and shows no icon.
                switch( (AttachedItemJson.E_PointType)rewardIndex )
                {
                    case AttachedItemJson.E_PointType.Stamina:     //스테미너
                        // Stamina puts the amount before its label. The honor, karma and essence
                        // cases below put the label first, then the amount, then the suffix.
                        strReward = String.Format(rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Stamina"));
                        stamina.SetActive(true);
                        break;
                    case AttachedItemJson.E_PointType.HonorPoint:
                        strReward = String.Format(LocaleString.Find("Shop.HonorPT") + rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Mail.ForPoint"));
                        honorPt.SetActive(true);
                        break;
                    case AttachedItemJson.E_PointType.Karma:     //카르마
                        strReward = String.Format(LocaleString.Find("Common.Karma")+ rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Mail.ForAmount"));
                        Karma.SetActive(true);
                        break;
                    case AttachedItemJson.E_PointType.elemEarthPoint:     //땅분말
                        strReward = String.Format(LocaleString.Find("Common.EarthEssence") + rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Mail.ForAmount"));
                        e_n.SetActive(true);
                        break;
                    case AttachedItemJson.E_PointType.elemIcePoint:     //얼음분말
                        strReward = String.Format(LocaleString.Find("Common.IceEssence") + rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Mail.ForAmount"));
                        e_i.SetActive(true);
                        break;
                    case AttachedItemJson.E_PointType.elemFirePoint:     //불분말
                        strReward = String.Format(LocaleString.Find("Common.FireEssence") + rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Mail.ForAmount"));
                        e_f.SetActive(true);
                        break;
                    case AttachedItemJson.E_PointType.elemElectricPoint:     //전기분말
                        strReward = String.Format(LocaleString.Find("Common.ElectricEssence") + rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Mail.ForAmount"));
                        e_e.SetActive(true);
                        break;
                }
                break;
            case AttachedItemJson.E_Type.RuneGacha:
                {
                    string strMailType = string.Empty;
                    if( LocaleString.Has( "Mail.Gacha.Rune."+rewardIndex) )
                    {
                        strMailType = String.Format(LocaleString.Find("Mail.Gacha.Rune."+rewardIndex));
                    }
                    else
                    {
                        strMailType = LocaleString.Find("Mail.Gacha.Rune.0");
                    }
                    strReward = String.Format( strMailType + " " + rewardAmount + LocaleString.Find("Shop.Mail.ForAmount") );
                    // "lottery_rune_big" shows the gold rune icon, "rune_big_mis" shows the lucky
                    // rune icon, and anything else shows the plain rune gacha icon.
                    if (spriteName == "lottery_rune_big")
                    {
                        runeGachaGold.SetActive(true);
                    }
                    else if (spriteName == "rune_big_mis")
                    {
                        LuckyRune.SetActive(true);
                    }
                    else
                    {
                        runeGacha.SetActive(true);
                    }
                }
                break;
            case AttachedItemJson.E_Type.ExpPotion:
                {
                    // rewardAmount is taken as a count of hours and turned into day and hour text.
                    string period = ConvertPeriod(rewardAmount);                    
                    strReward = String.Format(LocaleString.Find("Shop.Mail.ExpPotion") + period);

                    expPotion.SetActive(true);
                }
                break;
			case AttachedItemJson.E_Type.CharacterStatusUp:
				// The localized text is the format string, and it receives two arguments. For
				// rewardIndex 5013 and rewardAmount 60 these are 30 and 60.
				strReward = string.Format(LocaleString.Find("Shop.Function.Buff.CharacterStatusUpTime.Msg"),(rewardIndex-5010)*10,rewardAmount);
				CharacterStatusUp.SetActive(true);
				break;
            case AttachedItemJson.E_Type.PreminumLuckyBox:
                // A rewardIndex outside the three box grades leaves the text empty and shows no
                // icon.
                switch( (AttachedItemJson.E_PremiumLuckyBox)rewardIndex )
                {
                    case AttachedItemJson.E_PremiumLuckyBox.Normal:
                        strReward = String.Format(LocaleString.Find("Shop.PremiumLuckyBox.Normal")
                            + rewardAmount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        NormalBox.SetActive(true);
                        break;
                    case AttachedItemJson.E_PremiumLuckyBox.Rare:
                        strReward = String.Format(LocaleString.Find("Shop.PremiumLuckyBox.Rare")
                            + rewardAmount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        RareBox.SetActive(true);
                        break;
                    case AttachedItemJson.E_PremiumLuckyBox.Unique:
                        strReward = String.Format(LocaleString.Find("Shop.PremiumLuckyBox.Unique")
                            + rewardAmount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        UniqueBox.SetActive(true);
                        break;
                }
                break;			
			case AttachedItemJson.E_Type.GrowthPocket:
				// Growth pocket text is the localized title alone; rewardAmount is not shown.
				switch( (AttachedItemJson.E_GrowthPocket)rewardIndex)
				{
				case AttachedItemJson.E_GrowthPocket.Normal:
					strReward = String.Format(LocaleString.Find("Shop.GrowthNormal"));
					GrowthNormal.SetActive(true);
					break;
				case AttachedItemJson.E_GrowthPocket.Rare:
					strReward = String.Format(LocaleString.Find("Shop.GrowthRare"));
					GrowthRare.SetActive(true);
					break;
				case AttachedItemJson.E_GrowthPocket.Unique:
					strReward = String.Format(LocaleString.Find("Shop.GrowthUnique"));
					GrowthUnique.SetActive(true);
					break;
				case AttachedItemJson.E_GrowthPocket.Highest:
					strReward = String.Format(LocaleString.Find("Shop.GrowthHighest"));
					GrowthHighest.SetActive(true);
					break;
				}
				break;		
			case AttachedItemJson.E_Type.EnchantStone:
				switch((AttachedItemJson.E_EnchantStone)rewardIndex)
				{
				case AttachedItemJson.E_EnchantStone.Weapon:
					// The localized title is a format string, and rewardAmount fills its first
					// placeholder.
					strReward = string.Format(LocaleString.Find("Shop.EnchantStone.Weapon.Title"),rewardAmount);
					Enchant_Weapon.SetActive(true);
					break;
				case AttachedItemJson.E_EnchantStone.Aromr:
					strReward = string.Format(LocaleString.Find("Shop.EnchantStone.Armor.Title"),rewardAmount);
					Enchant_Armor.SetActive(true);
					break;
				case AttachedItemJson.E_EnchantStone.Accessory:
					strReward = string.Format(LocaleString.Find("Shop.EnchantStone.Acc.Title"),rewardAmount);
					Enchant_Acc.SetActive(true);
					break;
				}
				break;			
			case AttachedItemJson.E_Type.ItemGachaGrade:
				// The key is built from rewardIndex with no Has check and no ".0" fallback, unlike
				// the other gacha branches.
				strReward = String.Format(LocaleString.Find("Mail.Gacha.EquipItem."+rewardIndex)+rewardAmount.ToString("#,0")+LocaleString.Find("Shop.Mail.ForAmount"));
				EquipItem_Grade.SetActive(true);
				break;
        }

        // The label is written once, after the switch, so each branch only has to set strReward.
        Label_text.text = strReward;
    }

    /// <summary>
    /// Splits hours into whole days and leftover hours and skips any zero part. 50 gives days 2 and
    /// hours 2, so "2"+Day+"2"+Hour; 48 gives only the day part. 0 or a negative value gives an
    /// empty string, because neither part is above zero.
    /// </summary>
    private string ConvertPeriod(int i_period)
    {
        StringBuilder text = new StringBuilder();

        int days = i_period / 24;
        int hours = i_period % 24;

        if (days > 0)
        {
            text.Append(days.ToString());

            text.Append(LocaleString.Find("Common.Day"));
        }

        if (hours > 0)
        {
            text.Append(hours.ToString());

            text.Append(LocaleString.Find("Common.Hour"));
        }

        return text.ToString();
    }
}

/// <summary>
/// Scroll-list cell for one material item: an icon chosen by type, a tinted name and a count. The
/// strengthen variants also color the count by whether the player holds enough.
/// </summary>
public class UIItem_Material : cUIScrollListBase
{
	/// <summary>
	/// Indexed by the essence MaterialType cast to int; Clear touches indexes 0 to 3, so all four
	/// slots must be assigned.
	/// </summary>
	public GameObject[] sprite_Essence = new GameObject[4];
	public GameObject sprite_Karma;
	public GameObject sprite_light;
	public GameObject sprite_CrushStemp;
	public GameObject sprite_RandomEvolutionTicket;
	/// <summary>
	/// Index 0 is used for weapon stones, 1 for armor stones and 2 for accessory stones.
	/// </summary>
	public GameObject[] sprite_Stone = new GameObject[3];
	public UISprite sprite_Piece;
    public GameObject sprite_Dimension;
	public GameObject sprite_Gold;
    public GameObject sprite_Honor;
	public UILabel label_Count;
	public UILabel label_Name;

	private MaterialItemInfo m_itemInfo;
	
	public MaterialItemInfo itemInfo
	{
		get { return  m_itemInfo;}
		set { m_itemInfo = value;}
	}
	
	public override void OnDestroy()
	{	
		base.OnDestroy();
		
		sprite_Essence = null;
		sprite_Karma = null;
		sprite_light = null;
		sprite_CrushStemp = null;
        sprite_RandomEvolutionTicket = null;
        sprite_Stone = null;
		sprite_Piece = null;
		sprite_Gold = null;
        sprite_Dimension = null;
		label_Count = null;
		label_Name = null;
		m_itemInfo = null;
        sprite_Honor = null;
	}
	
	/// <summary>
	/// Calls Clear first, so only the icons for the current type end up visible. Then it shows the
	/// icon and name color, then the count format, then the name.
	/// </summary>
	public void UpdateInfo()
	{
        Clear();

		// Clear has already emptied both labels and hidden the light, so a null item leaves an
		// empty cell.
		if(m_itemInfo == null)
		{
			label_Count.text = string.Empty;
			return;
		}
		
		// The light sprite is shown for any non-null item, whatever its type.
		sprite_light.SetActive(true);

		switch(m_itemInfo.Type)
		{
		case MaterialItemInfo.eType.essence:
			// MaterialType is used directly as an array index, so it must cast to 0 to 3.
			sprite_Essence[(int)m_itemInfo.MaterialType].SetActive(true);
			if(m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.fire)
            {
				label_Name.color = Color.red;
			}
			else if(m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.ice)
			{
				label_Name.color = Player_Info.color_blue;
			}
			else if(m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.electric)
			{
				label_Name.color = Color.yellow;
			}
			else if(m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.earth)
			{
				label_Name.color = Color.green;
			}
			break;
		case MaterialItemInfo.eType.karma:
			label_Name.color = Player_Info.color_pupple;
			sprite_Karma.SetActive(true);
			break;
		case MaterialItemInfo.eType.crushStamp:
			// Each channel is divided by 255, which gives roughly 0.933, 0.863 and 0.557.
			label_Name.color = new Color(238.0f / 255.0f, 220.0f / 255.0f, 142.0f / 255.0f);
			sprite_CrushStemp.SetActive(true);
			break;
        case MaterialItemInfo.eType.randomEvolutionTicket:
            sprite_RandomEvolutionTicket.SetActive(true);
            label_Name.color = Color.green;
            break;
		case MaterialItemInfo.eType.weapon_stone:
			sprite_Stone[0].SetActive(true);
			label_Name.color = Player_Info.color_default;
			break;
		case MaterialItemInfo.eType.armor_stone:
			sprite_Stone[1].SetActive(true);
			label_Name.color = Player_Info.color_default;
			break;
		case MaterialItemInfo.eType.acc_stone:
			sprite_Stone[2].SetActive(true);
			label_Name.color = Player_Info.color_default;
			break;
		case MaterialItemInfo.eType.gold:
			// The gold, piece, dimension and honor objects are null-checked here and in Clear. The
			// other icon fields are used without a check and must be assigned.
			if(null != sprite_Gold)	{ sprite_Gold.SetActive(true);}
			label_Name.color = Color.yellow;
			break;
		case MaterialItemInfo.eType.equipitem_piece:
			// Each piece type sets its own sprite name. A PieceType with no branch keeps whatever
			// spriteName the sprite already had, because Clear only hides sprite_Piece and does
			// not reset its name.
			if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_attack)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_weapon";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}
			else if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_magic)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_magicweapon";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}
			else if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.body_piece)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_armor";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}
			else if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.head_piece)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_helmet";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}
			if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.shoes_piece)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_boots";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}
			else if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.gloves_piece)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_gloves";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}
			else if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.pants_piece)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_pants";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}
			else if(m_itemInfo.PieceType == Record_EquipItem_Manufacture_Material.eMaterialType.cape_piece)
			{
				if(null != sprite_Piece)	{sprite_Piece.spriteName ="item_fragment_cape";}
				label_Name.color = ColorPackage.color_equipitem_piece_text;
			}

            // The piece sprite is shown once its name has been chosen.
            if (null != sprite_Piece) { sprite_Piece.gameObject.SetActive(true); }
			break;
        case MaterialItemInfo.eType.dimensionStone:
            if (null != sprite_Dimension) { sprite_Dimension.SetActive(true); }
            label_Name.color = Color.yellow;
            break;
        case MaterialItemInfo.eType.honor:
            if (null != sprite_Honor) { sprite_Honor.SetActive(true); }
            label_Name.color = Color.yellow;
            break;
		}
		
		// A second pass over the type formats the count. Gold 1500 shows "1500" with no "x" and no
		// grouping; a piece with count 0 or less shows nothing; any other type with count 3 shows
		// "x3".
		switch(m_itemInfo.Type)
		{
		case MaterialItemInfo.eType.gold:
			label_Count.text	= m_itemInfo.ItemCount.ToString();
			break;
		case MaterialItemInfo.eType.equipitem_piece:
			label_Count.text	= m_itemInfo.ItemCount <= 0 ? string.Empty : "x" + m_itemInfo.ItemCount.ToString();
			break;
		default:
			label_Count.text	= "x" + m_itemInfo.ItemCount.ToString()	;
			break;
		}
		
		label_Name.text = m_itemInfo.Name();
	}
	
	/// <summary>
	/// Rebuilds the cell and then colors the count red when the held amount is below the required
	/// ItemCount. Holding 2 of 5 shows red, and holding 5 of 5 shows white. itemInfo must be set,
	/// because ItemCount is read after UpdateInfo without a null check.
	/// </summary>
	public void UpdateFinalityStrengthenInfo(int i_HaveCount)
	{
		UpdateInfo();
		
		if(i_HaveCount < m_itemInfo.ItemCount)
		{
			// UpdateInfo and Clear never reset label_Count.color, so this color stays for later
			// plain UpdateInfo calls.
			label_Count.color = Color.red;
		}
		else
		{
			label_Count.color = Color.white;
		}
	}

    /// <summary>
    /// Same check as the int overload, for held amounts stored as long.
    /// </summary>
    public void UpdateFinalityStrengthenInfo(long l_HaveCount)
    {
        UpdateInfo();

        if (l_HaveCount < m_itemInfo.ItemCount)
        {
            label_Count.color = Color.red;
        }
        else
        {
            label_Count.color = Color.white;
        }
    }

	/// <summary>
	/// Hides every icon and empties both labels. It does not reset label colors or the piece sprite
	/// name.
	/// </summary>
	public void Clear()
	{		
		sprite_Essence[0].SetActive(false);
		sprite_Essence[1].SetActive(false);
		sprite_Essence[2].SetActive(false);
        sprite_Essence[3].SetActive(false);
		sprite_Karma.SetActive(false);
		sprite_CrushStemp.SetActive(false);
        sprite_RandomEvolutionTicket.SetActive(false);
		sprite_Stone[0].SetActive(false);
		sprite_Stone[1].SetActive(false);
		sprite_Stone[2].SetActive(false);
        if (null != sprite_Dimension) { sprite_Dimension.gameObject.SetActive(false); }
		if(null != sprite_Piece){sprite_Piece.gameObject.SetActive(false);}
        sprite_light.SetActive(false);
		if(null != sprite_Gold)	{ sprite_Gold.SetActive(false);}
        if (null != sprite_Honor) { sprite_Honor.SetActive(false); }
		label_Count.text = string.Empty;
		label_Name.text	= string.Empty;
	}
}

/// <summary>
/// Number key for the security password panel; the digit it sends is read from its own label.
/// </summary>
public class UIItem_NumButton : MonoBehaviour
{
	public UILabel label_num;

    public UIPanel_SecurityPassword target;
	/// <summary>
	/// Parses the label text when clicked. int.Parse throws FormatException if the text is not an
	/// integer, and nothing happens when no target is set.
	/// </summary>
	private void OnClick()
	{
		if(null != target)
		{
			var numberInput = int.Parse(label_num.text);
			target.OnClick_Num(numberInput);
		}
	}
}

/// <summary>
/// Party list cell that shows a hero's portrait, type and class icons, and a leader marker.
/// </summary>
public class UIItem_Party : cUIScrollListBase
{
	public UISprite sprite_Item;
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	public GameObject sprite_Leader;
	
	private bool isLeader = false;
	public bool IsLeader { set { isLeader = value;} get{ return isLeader;} }
	
	private HeroInfo m_heroInfo;
	public HeroInfo heroInfo { get{ return m_heroInfo;} set{ m_heroInfo = value;}}
	
	
	public override void OnDestroy()
	{	
		base.OnDestroy();
		
		sprite_Item = null;
		TypeIcon = null;
		ClassIcon = null;
		sprite_Leader = null;
		
		m_heroInfo = null;
	}
	
	/// <summary>
	/// With no hero, shows the "000" placeholder sprite and hides the icons. The filled path
	/// updates the icon components but does not turn TypeIcon or ClassIcon back on.
	/// </summary>
	public void UpdateInfo()
	{	
		if(m_heroInfo == null)
		{
			ClassIcon.SetActive(false);
			sprite_Item.spriteName = "000";
			TypeIcon.SetActive(false);
			if(null != sprite_Leader)
			{
				sprite_Leader.SetActive(false);
			}
			return;
		}
		// sprite_Leader is optional; when present, it follows IsLeader on each update.
		if(null != sprite_Leader)
		{
			if(isLeader)
			{
				sprite_Leader.SetActive(true);
			}
			else
			{
				sprite_Leader.SetActive(false);
			}
		}
		TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;

		// EssenceStemp_Step is cast to byte, so a value above 255 wraps around.
		ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo,(byte) m_heroInfo.EssenceStemp_Step);

		sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
	}
	
	void OnClickItem()
	{
		if(m_heroInfo == null) {return;}
	}
}

/// <summary>
/// Party slot with three looks: an empty slot, a filled slot with no hero (blank labels), and a
/// hero with level, enchant and event marks. Clicks are routed by the current state of the
/// character-select scene.
/// </summary>
public class UIItem_PartySlot : cUIScrollListBase
{
	/// <summary>
	/// Cast to Player_Info.ePartySlot or PractiseInfo.ePractisePartySlot when the slot is clicked
	/// in those states, and passed as-is to team setting.
	/// </summary>
	public int slotIndex;
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Frame;
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	public UILabel label_LV;
	public UILabel label_add;
	public GameObject sprite_event;
	public GameObject Slot;
	public GameObject SlotEmpty;

    /// <summary>
    /// Starts true, so a new slot shows SlotEmpty until the caller sets IsEmpty to false and calls
    /// UpdateInfo.
    /// </summary>
    private bool isEmpty = true;
    public bool IsEmpty { set { isEmpty = value; } get { return isEmpty; } }

	private HeroInfo m_heroInfo;
	public HeroInfo heroInfo { get{ return m_heroInfo;} set{ m_heroInfo = value;}}

    private UIEventReceiver_SelectCharState m_SelectCharState;
	
    /// <summary>
    /// Caches the scene's state receiver for OnClickItem; SceneState_SelectChar.instance must exist
    /// when the slot wakes.
    /// </summary>
    void Awake()
    {
        m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
    }

	public override void OnDestroy()
	{	
		base.OnDestroy();
		
		sprite_Item = null;
		sprite_Frame = null;
		TypeIcon = null;
		ClassIcon = null;
		label_LV = null;
		label_add = null;
		sprite_event = null;
        Slot = null;
        SlotEmpty = null;

		m_heroInfo = null;
	}
	
	public void UpdateInfo()
	{	
        if (isEmpty)
        {
            Slot.SetActive(false);
            SlotEmpty.SetActive(true);
        }
        else
        {
            SlotEmpty.SetActive(false);
            Slot.SetActive(true);

            // A filled slot with no hero clears the level, enchant and event marks and shows the
            // "000" placeholder.
            if (m_heroInfo == null)
            {
                ClassIcon.SetActive(false);
                sprite_Item.spriteName = "000";
                TypeIcon.SetActive(false);
                label_LV.text = string.Empty;
                label_add.text = string.Empty;
                sprite_event.SetActive(false);
                return;
            }
		
            TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
            ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo,(byte) m_heroInfo.EssenceStemp_Step);
            sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
            sprite_Frame.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
            // Level 12 shows "Lv.12", in purple when transcend_Step is above 0 and in yellow
            // otherwise.
            label_LV.text = "Lv." + m_heroInfo.lv;

            if (m_heroInfo.transcend_Step > 0)
            {
                label_LV.color = Player_Info.color_pupple;
            }
            else
            {
                label_LV.color = Player_Info.color_yellow;
            }

            // Enchant level 3 shows "+3"; 0 or below shows nothing.
            if (0 < m_heroInfo.enchant_lv)
            {
                label_add.text = "+" + m_heroInfo.enchant_lv;
            }
            else
            {
                label_add.text = string.Empty;
            }
		
            Update_Item_EventState();
        }
	}
	
	/// <summary>
	/// Shows the event marker when event_skill is not zero, and returns early if there is no hero
	/// or no marker object.
	/// </summary>
	void Update_Item_EventState()
	{
		if(m_heroInfo == null){ return;}
		
		if(null == sprite_event) {return;}
	
		if( m_heroInfo.event_skill != 0)
		{
			sprite_event.SetActive(true);
		}
		else
		{
			sprite_event.SetActive(false);
		}
	}
	
	/// <summary>
	/// The click is dropped when TryLock(0.4f) returns false. States with no case below ignore the
	/// click.
	/// </summary>
	void OnClickItem()
	{
        if (!UITouchBlocker.TryLock(0.4f)) { return; }

        switch (m_SelectCharState.CurrentState)
        {
            case UIEventReceiver_SelectCharState.eState.eState_TeamSetting:
                // Team-setting clicks go through only while the inventory is not in sell,
                // extraction or hero-crush mode.
                if (!PanelRoot.Get<UIPanel_Inventory>().SellMode
                    && !PanelRoot.Get<UIPanel_Inventory>().ExtractionMode
                    && !PanelRoot.Get<UIPanel_Inventory>().HeroCrushMode)
                {
                    PanelRoot.Get<UIPanel_TeamSetting>().OnClickSlot(m_heroInfo, slotIndex);
                }
                break;
            case UIEventReceiver_SelectCharState.eState.eState_Strengthen:
                PanelRoot.Get<UIPanel_Strengthen>().OnClick_MaterialSlot();
                break;
            case UIEventReceiver_SelectCharState.eState.eState_Evolution:
                PanelRoot.Get<UIPanel_Evolution>().OnClick_MaterialSlot();
                break;
            case UIEventReceiver_SelectCharState.eState.eState_Transcend:
                PanelRoot.Get<UIPanel_Transcend>().OnClick_MaterialSlot();
                break;
            case UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting:
                // Only this branch checks that the panel exists before Get; the other branches
                // call Get directly.
                if (PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>())
                {
                    PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().OnClick_PartySlot((Player_Info.ePartySlot)slotIndex);
                }
                break;
            case UIEventReceiver_SelectCharState.eState.eState_Practise:
                PanelRoot.Get<UIPanel_PractiseSetting>().OnClick_PartySlot((PractiseInfo.ePractisePartySlot)slotIndex);
                break;
        }
	}
}

/// <summary>
/// Stage row with title, description, a hero icon taken from the stage's appear list, and an Enter
/// button.
/// </summary>
public class UIItem_PikunMountain : cUIScrollListBase
{
    public UILabel label_Title;
    public UILabel label_Desc;
    public GameObject Button_Enter;
    public UIHero_Icon_Sub heroIcon;

    private Stage_Info m_stageInfo;

    public Stage_Info StageInfo { get { return m_stageInfo; } set { m_stageInfo = value; } }

    public override void OnDestroy()
    {
        base.OnDestroy();

        label_Title = null;
        label_Desc = null;
        Button_Enter = null;
        heroIcon = null;

        m_stageInfo = null;
    }

    /// <summary>
    /// Does nothing until StageInfo is set; then it fills the texts and picks the hero icon.
    /// </summary>
    public void UpdateInfo()
    {
        if (m_stageInfo == null) { return; }

        label_Title.text = m_stageInfo.Name;
        label_Desc.text = m_stageInfo.Desc;

        UpdateRewardIcon();
    }

    /// <summary>
    /// Looks up the stage's appear record and walks its AppearList. The first entry for which
    /// CreateHero_ByIndex returns a hero goes on heroIcon. If none does, the icon keeps its earlier
    /// hero.
    /// </summary>
    private void UpdateRewardIcon()
    {
        // The record is cast directly to StageAppearInfo, so the table entry at
        // StageAppearInfoIndex must be of that type.
        StageAppearInfo appearInfo = (StageAppearInfo)GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", m_stageInfo.StageAppearInfoIndex);

        foreach (AppearInfo appear in appearInfo.AppearList)
        {
            HeroInfo hero = Player_Info.instance.CreateHero_ByIndex((int)appear.Index, 0);

            if (hero != null)
            {
                heroIcon.heroInfo = hero;
                break;
            }
        }
    }

    /// <summary>
    /// With zero supporters, a yes/no prompt runs OnEnterGame on Yes, and No has no callback.
    /// Otherwise it enters at once.
    /// </summary>
    void OnClick_Enter()
    {
        if (m_stageInfo == null) { return; }
        if (!UITouchBlocker.TryLock(0.4f)) { return; }

        if (Player_Info.instance.GetSupportersCount() == 0)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"),
                OnEnterGame, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            OnEnterGame();
        }
    }

    /// <summary>
    /// Shows the buff-shop panel in the Pikun battle state, then sets its stageIndex from this
    /// stage's Index cast to int.
    /// </summary>
    void OnEnterGame()
    {
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_PikunMoution;

        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = (int)m_stageInfo.Index;
    }
}
