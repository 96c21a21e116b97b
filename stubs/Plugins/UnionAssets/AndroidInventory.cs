// Stand-in for the UnionAssets Android Native plug-in: the purchases Google Play holds for the user (none are made here).
using System.Collections.Generic;

public class AndroidInventory
{
    public readonly List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}
