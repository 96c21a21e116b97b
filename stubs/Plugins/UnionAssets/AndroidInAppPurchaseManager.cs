// Stand-in for the UnionAssets Android Native plug-in: Google Play billing. The store connects, but every purchase answers unpaid (billing unavailable); only a test's own call to CompleteTestPurchase makes one succeed.
using UnityEngine;

public class AndroidInAppPurchaseManager : Singletone<AndroidInAppPurchaseManager>
{
    public const string ON_PRODUCT_PURCHASED = "on_product_purchased";
    public const string ON_PRODUCT_CONSUMED = "on_product_consumed";
    public const string ON_BILLING_SETUP_FINISHED = "on_billing_setup_finished";
    public const string ON_RETRIEVE_PRODUC_FINISHED = "on_retrieve_produc_finished";

    public readonly AndroidInventory inventory = new AndroidInventory();

    public void loadStore(string base64EncodedPublicKey)
    {
        dispatch(ON_BILLING_SETUP_FINISHED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Setup successful."));
    }

    public void retrieveProducDetails()
    {
        dispatch(ON_RETRIEVE_PRODUC_FINISHED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Inventory refresh done."));
    }

    public void purchase(string SKU, string developerPayload)
    {
        Debug.Log(string.Format("AndroidInAppPurchaseManager: purchase {0} answered unpaid", SKU));
        dispatch(ON_PRODUCT_PURCHASED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, "Billing unavailable"));
    }

    public void consume(string SKU)
    {
        GooglePurchaseTemplate owned = inventory.purchases.Find(p => p.SKU == SKU);
        if (owned == null)
        {
            dispatch(ON_PRODUCT_CONSUMED, new BillingResult(8, "Item not owned"));
            return;
        }
        inventory.purchases.Remove(owned);
        dispatch(ON_PRODUCT_CONSUMED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Consume successful.", owned));
    }

    /// <summary>For tests only: answers a purchase as paid, as Google Play would after a real payment.</summary>
    public void CompleteTestPurchase(GooglePurchaseTemplate paid)
    {
        inventory.purchases.Add(paid);
        dispatch(ON_PRODUCT_PURCHASED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Purchase successful.", paid));
    }
}
