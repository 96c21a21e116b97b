/*
 * Equip item data. Each Record_EquipItem_Info carries Item_Effect_Info entries that turn raw table
 * numbers into stat values, both without enchantment and per enchant level. The record's
 * properties build display data from Grade. Name and GradeName wrap text in a grade-specific tag,
 * and GradeSpriteName picks a background sprite. The two Legend flags test for grade 4 and for
 * armor-style slots.
 */
using GameKernel;
using System.Text;

public class Item_Effect_Info
{
    /// <summary>
    /// Selects whether values are read as rates in ten-thousandths or as flat amounts, and this
    /// changes both calculation methods below.
    /// </summary>
    public readonly bool IsValueRate = false;
    public readonly Formula.eValue ValueName = Formula.eValue.srcvalue;
    public readonly SecureFloat MinValue = new SecureFloat(0);
    public readonly SecureFloat MaxValue = new SecureFloat(0);
    /// <summary>
    /// ActivateValue starts at 1, while the other numbers start at 0.
    /// </summary>
    public readonly SecureFloat ActivateValue = new SecureFloat(1);
    public readonly SecureFloat EnchantLvAddRate = new SecureFloat(0);

    public string desc
    {
        get
        {
            return Formula.GetFormulaValueName(ValueName);
        }
    }

	/// <summary>
	/// 인챈트가 0일때의 수치
	/// </summary>
    public float CalcurateValue(float value)
    {
        if (IsValueRate)
        { 
            // For example, 2500 with IsValueRate gives 0.25; without it, 2500 is returned
            // unchanged.
            return value * 0.0001f; // 정수로 표현하는 10000분율, 즉 0.0001 대입
		}
        else
            return value;
    }

	/// <summary>
	/// 인챈트에 의한 수치
	/// </summary>
	public float EnchantCalcurateValue(float value, int enchant_lv)
	{
		// For rate effects, value is ignored and EnchantLvAddRate is used as is, with no 0.0001
		// scaling: level 3 with a rate of 0.02 gives 0.06.
		if (IsValueRate)
		{
			return enchant_lv * EnchantLvAddRate;
		}
		else
			return enchant_lv * (value * EnchantLvAddRate);
	}

    /// <summary>
    /// Gives the same result as the rate branch above whatever IsValueRate is set to.
    /// </summary>
    public float EnchantCalcurateActivateValue(int enchant_lv)
    {
        return enchant_lv * EnchantLvAddRate;
    }
}

public class Record_EquipItem_Info : Record
{
    public enum eType
    {
        None = 0,
        Head,
        Body,
        Weapon,
        SubWeapon,
        Pants,
        Shoes,
        Gloves,
        Cape,
        Ring,
        Bangle,
        Earring,
        Necklace,
    };

    public readonly SecureInt Index = 0;
    public readonly string NameKey = string.Empty;
    public readonly eType Type;
    /// <summary>
    /// Grade starts at 1, the lowest grade that the display switches below handle.
    /// </summary>
    public readonly SecureInt Grade = 1;
    public readonly SecureInt EnchantLvMax = 1;
    public readonly string SpriteName;

    public Item_Effect_Info[] EquipItemList;

    public readonly SecureInt AbilityCount = 0;
    public readonly SecureInt AbilityGroup = 0;

    /// <summary>
    /// IsManufactureEquipItem starts as true.
    /// </summary>
    public readonly bool IsManufactureEquipItem = true;

    public string Name
    {
        get
        {
            StringBuilder builder = new StringBuilder();
            // Grades 1 to 7 each get an opening color tag; any other grade gets no opening tag,
            // but the closing [-] is still appended.
            switch (Grade.Value)
            {
                case 1:
                    builder.Append("[CACACA]");
                    break;
                case 2:
                    builder.Append("[44CB15]");
                    break;
                case 3:
                    builder.Append("[409EFF]");
                    break;
                case 4:
                    builder.Append("[E7C41F]");
                    break;
                case 5:
                    builder.Append("[E08032]");
                    break;
                case 6:
                    builder.Append("[BC5CFF]");
                    break;
                case 7:
                    builder.Append("[D83131]");
                    break;
            }
            builder.Append(LocaleString.Find(NameKey));
            builder.Append("[-]");

            return builder.ToString();
        }
    }

    public string GradeName
    {
        get
        {
            StringBuilder builder = new StringBuilder();
            switch (Grade.Value)
            {
                case 1:
                    builder.Append("[CACACA]");
                    break;
                case 2:
                    builder.Append("[44CB15]");
                    break;
                case 3:
                    builder.Append("[409EFF]");
                    break;
                case 4:
                    builder.Append("[E7C41F]");
                    break;
                case 5:
                    builder.Append("[E08032]");
                    break;
                case 6:
                    builder.Append("[BC5CFF]");
                    break;
                case 7:
                    builder.Append("[D83131]");
                    break;
            }
            // The locale key is "Grade" plus Grade's string form; if that key is missing, only the
            // tags are returned.
            if (LocaleString.Has("Grade" + Grade.ToString()))
            {
                builder.Append(LocaleString.Find("Grade" + Grade.ToString()));
            }
            builder.Append("[-]");

            return builder.ToString();
        }
    }

    public string GradeSpriteName
    {
        get
        {
            // Grades 1 to 7 map to Item_bg_1 through Item_bg_7; any other grade gives an empty
            // string.
            switch (Grade.Value)
            {
                case 1:
                    return "Item_bg_1";
                case 2:
                    return "Item_bg_2";
                case 3:
                    return "Item_bg_3";
                case 4:
                    return "Item_bg_4";
                case 5:
                    return "Item_bg_5";
                case 6:
                    return "Item_bg_6";
                case 7:
                    return "Item_bg_7";
                default:
                    return string.Empty;
            }
        }
    }

    public bool IsLegendEquipitemGrade
    {
        get
        {
            // Only grade 4 counts.
            switch (Grade.Value)
            {
                case 4: // 레전드 등급
                    return true;
            }
            return false;
        }
    }

    public bool IsLegendEquipitemType
    {
        get
        {
            // Seven slots qualify; None, SubWeapon, Ring, Bangle, Earring and Necklace do not.
            switch (Type)
            {
                case Record_EquipItem_Info.eType.Head: // 갑옷류
                case Record_EquipItem_Info.eType.Body:
                case Record_EquipItem_Info.eType.Weapon:
                case Record_EquipItem_Info.eType.Pants:
                case Record_EquipItem_Info.eType.Shoes:
                case Record_EquipItem_Info.eType.Gloves:
                case Record_EquipItem_Info.eType.Cape:
                    return true;
            }
            return false;
        }
    }
}
