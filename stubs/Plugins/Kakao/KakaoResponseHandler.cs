// Stand-in for the Kakao game SDK: the answer callbacks of its calls.
public class KakaoResponseHandler
{
    public delegate void CompleteDelegate();
    public delegate void ErrorDelegate(string status, string message);
    public delegate void AuthorizedDelegate(bool authorized);
}
