/*
 * Team deck effect record that ties a skill to up to three party values a deck is matched against.
 * HasIndex tests whether a value is one of the three. Title localizes TitleKey, and desc reads the
 * skill's description key from Table_Skill_Info and localizes it.
 */
using GameKernel;

public class Record_TeamDeckEffect_Info : Record
{
    public enum eDeckType
    {
        type,
        hero,
    }
    public readonly eDeckType DeckType;
    public readonly SecureInt Index = 0;
    public readonly string TitleKey = string.Empty;
    public readonly SecureInt SkillIndex = 0;
    public readonly SecureInt Party_Value_1 = 0;
    public readonly SecureInt Party_Value_2 = 0;
    public readonly SecureInt Party_Value_3 = 0;

    public string Title
    {
        get { return LocaleString.Find(TitleKey); }
    }

    /// <summary>
    /// Values 0 to 3 map to four frame icons; any other value, including negatives, falls back to
    /// the same icon as 1.
    /// </summary>
    public string TypeIconSpriteName(int i_type)
    {
        switch(i_type)
        {
            case 0: return "character_frame_icon_f";
            case 1: return "character_frame_icon_c";
            case 2: return "character_frame_icon_n";
            case 3: return "character_frame_icon_e";
            default: return "character_frame_icon_c";
        }
    }

    /// <summary>
    /// Returns true when i_index equals any of the three party values; because they are initialized
    /// to 0, an index of 0 matches any slot left at its initial value.
    /// </summary>
    public bool HasIndex(int i_index)
    {
        if (i_index == Party_Value_1)
            return true;

        if (i_index == Party_Value_2)
            return true;

        if (i_index == Party_Value_3)
            return true;

        return false;
    }

    public string desc
    {
        get
        {
            // Returns an empty string when no skill record exists for SkillIndex.
            GameKernel.IRecord record = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", SkillIndex.Value);
            if (record != null)
            {
                Record_Skill_Info skill_info = record as Record_Skill_Info;
                return LocaleString.Find(skill_info.DescriptionKey);
            }
            return string.Empty;
        }
    }
}
