// Stand-in for the UnionAssets Android Native plug-in: the answer of a Google Play billing call.
public class BillingResult
{
    public const int BILLING_RESPONSE_RESULT_OK = 0;
    public const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;

    public readonly int response;
    public readonly string message;
    public readonly GooglePurchaseTemplate purchase;

    public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
    {
        this.response = response;
        this.message = message;
        this.purchase = purchase;
    }

    public bool isSuccess
    {
        get { return response == BILLING_RESPONSE_RESULT_OK; }
    }
}
