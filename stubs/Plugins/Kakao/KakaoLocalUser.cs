// Stand-in for the Kakao game SDK: the signed-in user, filled by KakaoNativeExtension.LocalUser from the local settings.
public class KakaoLocalUser
{
    static readonly KakaoLocalUser instance = new KakaoLocalUser();

    public static KakaoLocalUser Instance
    {
        get { return instance; }
    }

    public string userId = string.Empty;
    public string nickName = string.Empty;
    public string profileImageUrl = string.Empty;
    public bool messageBlocked;

    internal void Set(LocalSignIn user)
    {
        userId = user.userId;
        nickName = user.nickName;
        profileImageUrl = user.profileImageUrl;
        messageBlocked = user.messageBlocked;
    }

    internal void Clear()
    {
        userId = string.Empty;
        nickName = string.Empty;
        profileImageUrl = string.Empty;
        messageBlocked = false;
    }
}
