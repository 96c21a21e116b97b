/*
 * Describes a stack of one kind of material and gives its localized display name. The general type
 * chooses the name. Two sub-types refine it: MaterialType applies only to essence and PieceType
 * only to equipment pieces.
 */
using GameKernel;
using System;

public class MaterialItemInfo
{
	/// <summary>
	/// Member order sets the numeric values from none = 0, so inserting a member in the middle
	/// shifts every later value.
	/// </summary>
	public enum eType
	{
		none = 0,
		essence,
		karma,
		crushStamp,
        randomEvolutionTicket,
        weapon_stone,
        armor_stone,
        acc_stone,
        gold,
        equipitem_piece,
        dimensionStone,
        honor,
	}

	public int Index;
	public eType Type;
	public Record_HeroEssenceStampPriceInfo.eMaterialType MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.none;
    public Record_EquipItem_Manufacture_Material.eMaterialType PieceType = Record_EquipItem_Manufacture_Material.eMaterialType.none;
    /// <summary>
    /// Static and writable, so all instances share one stack ceiling, and this class does not apply
    /// it to ItemCount.
    /// </summary>
    public static int ItemStack_Max = 100000;
    public SecureInt ItemCount = (SecureInt)0;

	/// <summary>
	/// Leaves a none item, whose Name is empty.
	/// </summary>
	public void Clear()
	{
		Index = 0;
		Type = eType.none;
		MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.none;
        PieceType = Record_EquipItem_Manufacture_Material.eMaterialType.none;
		ItemCount = (SecureInt)0;
	}
	
	/// <summary>
	/// Each branch returns one locale lookup chosen by type; gold, for example, looks up
	/// Common.Gold. Essence picks among fire, ice, electric and earth. Essence with any other
	/// MaterialType, including none, leaves the switch and gets an empty string.
	/// </summary>
	public string Name()
	{
		if(Type == eType.essence)
		{
			switch(MaterialType)
			{
			case Record_HeroEssenceStampPriceInfo.eMaterialType.fire: return LocaleString.Find("Common.FireEssence");
			case Record_HeroEssenceStampPriceInfo.eMaterialType.ice: return LocaleString.Find("Common.IceEssence");
			case Record_HeroEssenceStampPriceInfo.eMaterialType.electric: return LocaleString.Find("Common.ElectricEssence");
			case Record_HeroEssenceStampPriceInfo.eMaterialType.earth: return LocaleString.Find("Common.EarthEssence");
			}
		}
        else if (Type == eType.karma)
        {
            return LocaleString.Find("Common.Karma");
        }
        else if (Type == eType.crushStamp)
        {
            return LocaleString.Find("Common.CrushStamp");
        }
        else if (Type == eType.randomEvolutionTicket)
        {
            return LocaleString.Find("Common.RandomEvolutionTicket");
        }
        else if (Type == eType.weapon_stone)
        {
            return LocaleString.Find("Common.WeaponStone");
        }
        else if (Type == eType.armor_stone)
        {
            return LocaleString.Find("Common.ArmorStone");
        }
        else if (Type == eType.acc_stone)
        {
            return LocaleString.Find("Common.AccStone");
        }
        else if (Type == eType.gold)
        {
            return LocaleString.Find("Common.Gold");
        }
        else if (Type == eType.dimensionStone)
        {
            return LocaleString.Find("Common.DimensionStone");
        }
        else if (Type == eType.equipitem_piece)
        {
            // Pieces follow the same pattern: head_piece gives Common.HeadPiece, weapon pieces
            // split into attack and magic, and an unmatched PieceType returns empty.
            switch(PieceType)
            {
                case Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_attack:
                    return LocaleString.Find("Common.WeaponPiece_AttackType");
                case Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_magic:
                    return LocaleString.Find("Common.WeaponPiece_MagicType");
                case Record_EquipItem_Manufacture_Material.eMaterialType.head_piece:
                    return LocaleString.Find("Common.HeadPiece");
                case Record_EquipItem_Manufacture_Material.eMaterialType.body_piece:
                    return LocaleString.Find("Common.BodyPiece");
                case Record_EquipItem_Manufacture_Material.eMaterialType.gloves_piece:
                    return LocaleString.Find("Common.GlovesPiece");
                case Record_EquipItem_Manufacture_Material.eMaterialType.pants_piece:
                    return LocaleString.Find("Common.PantsPiece");
                case Record_EquipItem_Manufacture_Material.eMaterialType.shoes_piece:
                    return LocaleString.Find("Common.ShoesPiece");
                case Record_EquipItem_Manufacture_Material.eMaterialType.cape_piece:
                    return LocaleString.Find("Common.CapePiece");
            }
        }
		else if(Type == eType.honor)
		{
			return LocaleString.Find("Common.Honor");
		}
		// Reached for none and for unmatched sub-types.
		return string.Empty;
	}
}
