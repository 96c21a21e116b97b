/*
 * Record with a sell value for an equip item, keyed by index and grade.
 */
using GameKernel;

public class Record_EquipItem_Cost_Info : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt Grade = 0;
    public readonly SecureInt Sell = 0;
}
