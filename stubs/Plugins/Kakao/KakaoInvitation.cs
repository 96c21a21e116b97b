// Stand-in for the Kakao game SDK's invitation tracking: no invitation event runs here, so the event has no dates and no one has been invited.
using System;
using System.Collections.Generic;

public class KakaoInvitationEvent
{
    static readonly KakaoInvitationEvent instance = new KakaoInvitationEvent();

    public static KakaoInvitationEvent Instance
    {
        get { return instance; }
    }

    public DateTime eventStartsAt;
    public DateTime eventEndsAt;
    public string invitationUrl = string.Empty;
    public int totalReveiversCount;
    public int maxSenderRewardCount;
    public string senderRewardCode = string.Empty;
    public string receiverRewardCode = string.Empty;
}

public class KakaoInvitationStates
{
    public class State
    {
        public string registeredUserId;
        public string nickName;
        public string profileImageUrl;
        public string senderReward;
        public string senderRewardState;
    }

    static readonly KakaoInvitationStates instance = new KakaoInvitationStates();

    public static KakaoInvitationStates Instance
    {
        get { return instance; }
    }

    public readonly List<State> states = new List<State>();
}

public class KakaoInvitationTrackingExtension
{
    static readonly KakaoInvitationTrackingExtension instance = new KakaoInvitationTrackingExtension();

    public static KakaoInvitationTrackingExtension Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// onError is never called, and onComplete runs before this returns, where the SDK asks its
    /// server and answers later.
    /// </summary>
    public void invitationEvent(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        if (onComplete != null)
            onComplete();
    }

    public void invitationStates(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
    {
        if (onComplete != null)
            onComplete();
    }
}
