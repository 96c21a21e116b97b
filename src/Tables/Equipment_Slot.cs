/// <summary>
/// One equipment slot of a hero; it takes only items of its own kind (head, body, weapon ...).
/// </summary>
public class Equipment_Slot
{
    public Record_EquipItem_Info.eType slotType { get; protected set; }
    public Formula_Equipment formulaEquipment { get; protected set; }

    public Equipment_Slot(Record_EquipItem_Info.eType i_eSlotType)
    {
        slotType = i_eSlotType;
    }

    public enum eResult
    {
        succeeded,
        invalidType,
        invalidEquipment,
        invalidSlot,
    }

    /// <summary>
    /// Passing null empties the slot. A rejected item changes nothing, so the old item stays
    /// active; otherwise the old item's effects are taken off before the new item's are added.
    /// </summary>
    public eResult SetEquipment(Formula_Equipment i_formulaEquipment)
    {
        if (i_formulaEquipment != null && i_formulaEquipment.isValid == false)
            return eResult.invalidEquipment;

        if (i_formulaEquipment != null && i_formulaEquipment.equipItemInfo.recordEquipItemInfo.Type != slotType)
            return eResult.invalidType;

        if (formulaEquipment != null)
            formulaEquipment.Deactivate();

        formulaEquipment = i_formulaEquipment;

        if (formulaEquipment != null)
            formulaEquipment.Activate();

        return eResult.succeeded;
    }
}
