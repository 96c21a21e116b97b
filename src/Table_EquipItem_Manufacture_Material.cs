/*
 * Enchant and manufacture cost data. An enchant material record lists, for each enchant level, the
 * gold, enchant stones, gemstones and pieces needed. A manufacture material record belongs to one
 * equip slot type and lists grades. Each grade lists materials keyed by a formula value, with
 * piece, honor and gold costs.
 */
using GameKernel;


public class Record_EquipItem_Enchant_Material : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt Grade = 1;
    public Enchant_Material[] EnchantMaterialList;
}

public class Enchant_Material
{
    public readonly SecureInt enchant_level = 0;
    public readonly SecureInt gold = 0;
    public readonly SecureInt enchant_stone = 0;
    public readonly SecureInt gemstone = 0;
    public readonly SecureInt ManufacturePiece = 0;
}

public class Record_EquipItem_Manufacture_Material : Record
{
    /// <summary>
    /// Piece kinds are numbered 1 to 8, with none at 0; no member here refers to this enum.
    /// </summary>
    public enum eMaterialType
    {
        none = 0,
        weapon_piece_attack = 1,
        weapon_piece_magic = 2,
        body_piece = 3,
        head_piece = 4,
        shoes_piece = 5,
        gloves_piece = 6,
        pants_piece = 7,
        cape_piece = 8,
    }

    public readonly SecureInt Index = 0;
    /// <summary>
    /// Type starts at None until the data sets a slot.
    /// </summary>
    public readonly Record_EquipItem_Info.eType Type = Record_EquipItem_Info.eType.None;
    public Manufacture_Grade[] ManufactureGradeList;
}

public class Manufacture_Grade
{
    public readonly SecureInt Grade = 1;
    public Manufacture_Material[] ManufactureMaterialList;
}

public class Manufacture_Material
{
    public readonly Formula.eValue ValueName = Formula.eValue.srcvalue;
    public readonly SecureInt ManufacturePiece = 0;
    public readonly SecureInt ManufactureHonor = 0;
    public readonly SecureInt ManufactureGold = 0;
}
