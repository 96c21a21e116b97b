/*
 * Record with an index and the item effects that belong to one ability group.
 */
using GameKernel;

public class Record_EquipItemAbilityGroup_Info : Record
{
    public readonly SecureInt Index = 0;

    public Item_Effect_Info[] EquipItemList;
}
