/*
 * Holds the fields needed to build one equipment item, plus a list of effect name and value pairs.
 * Clear resets every field and empties the list, so one instance can be refilled for each item, as
 * the guild member parser does.
 */
using System.Collections.Generic;
using GameKernel;

public class CreateEquipItemDesc
{
    /**
     * 아이템 unique number.
     */
    public long item_no = 0L;
    /**
     * 아이템 index.
     */
    public int item_index = 0;
    /**
     * 인챈트 level.
     */
    public int item_enchant_lv = 0;
    /*
     * 룬아이템 인챈트 포인트
    */
    public short enchant_point = 0;
    /**
     * 잠김 상태.
     */
    public bool item_isLock = false;
    /**
     * 아이템 효과.
     */
    public List<EquipItemEffectInfo> itemEffectValues = new List<EquipItemEffectInfo>();
    public void Clear()
    {
        item_no = 0L;
        item_index = 0;
        item_enchant_lv = 0;
        enchant_point = 0;
        item_isLock = false;
        itemEffectValues.Clear();
    }
}

public class EquipItemEffectInfo
{
    public Formula.eValue ValueName = Formula.eValue.srcvalue;
    public SecureFloat value = (SecureFloat) 0f;
}
