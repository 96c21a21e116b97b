// Stand-in for the UnionAssets Android Native plug-in: one Google Play purchase.
public class GooglePurchaseTemplate
{
    public string orderId;
    public string packageName;
    public string SKU;
    public string developerPayload;
    public string signature;
    public string purchaseData;
    public string price;
}
