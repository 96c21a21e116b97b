// Stand-in for the Kakao game SDK (KakaoNativeExtension): signs in the one local user of the local settings (signed in from the start until Logout or Unregister), lists the friends the settings name, and sends link messages only to those friends. Tokens never expire here.
using System.Collections.Generic;
using UnityEngine;

public class KakaoNativeExtension
{
    const string ErrorStatus = "-500";

    static readonly KakaoNativeExtension instance = new KakaoNativeExtension();
    static bool signedIn = true;

    public static KakaoNativeExtension Instance
    {
        get { return instance; }
    }

    public static bool hasValidTokenCache()
    {
        return signedIn;
    }

    public void Init(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.CompleteDelegate onTokens)
    {
        Complete(onComplete);
    }

    public void Authorized(KakaoResponseHandler.AuthorizedDelegate onAuthorized)
    {
        if (onAuthorized != null)
            onAuthorized(signedIn);
    }

    public void Login(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        signedIn = true;
        Complete(onComplete);
    }

    public void LocalUser(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        if (!signedIn)
        {
            Error(onError, "not signed in");
            return;
        }
        KakaoLocalUser.Instance.Set(LocalSignIn.Settings);
        Complete(onComplete);
    }

    public void Friends(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        if (!signedIn)
        {
            Error(onError, "not signed in");
            return;
        }
        KakaoFriends.Instance.Set(LocalSignIn.Settings.friends);
        Complete(onComplete);
    }

    public void Logout(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        SignOut();
        Complete(onComplete);
    }

    public void Unregister(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        SignOut();
        Complete(onComplete);
    }

    /// <summary>A link message reaches a friend of the list who has not blocked messages; it is written to the log, as nothing carries it further.</summary>
    public void SendLinkMessage(string templateId, string receiverId, string imageUrl, string executeUrl, Dictionary<string, string> metaInfo,
        KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        if (!signedIn)
        {
            Error(onError, "not signed in");
            return;
        }
        LocalSignIn.Friend friend = LocalSignIn.Settings.friends.Find(f => f.userId == receiverId);
        if (friend == null || friend.messageBlocked)
        {
            Error(onError, "receiver can't get messages");
            return;
        }
        Debug.Log(string.Format("KakaoNativeExtension: link message {0} to {1}", templateId, receiverId));
        Complete(onComplete);
    }

    static void SignOut()
    {
        signedIn = false;
        KakaoLocalUser.Instance.Clear();
        KakaoFriends.Instance.Clear();
    }

    static void Complete(KakaoResponseHandler.CompleteDelegate onComplete)
    {
        if (onComplete != null)
            onComplete();
    }

    static void Error(KakaoResponseHandler.ErrorDelegate onError, string message)
    {
        if (onError != null)
            onError(ErrorStatus, message);
    }
}
