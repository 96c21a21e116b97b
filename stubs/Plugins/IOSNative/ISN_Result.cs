// Stand-in for the UnionAssets iOS Native plug-in: the answer of a native call.
public class ISN_Result
{
    readonly bool succeeded;

    public ISN_Result(bool succeeded)
    {
        this.succeeded = succeeded;
    }

    public bool IsSucceeded
    {
        get { return succeeded; }
    }

    public bool IsFailed
    {
        get { return !succeeded; }
    }
}
