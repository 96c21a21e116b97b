// Stand-in for the Kakao game SDK: the user's friends, filled by KakaoNativeExtension.Friends from the local settings (app friends play the game; the others can be invited).
using System.Collections.Generic;

public class KakaoFriends
{
    public class Friend
    {
        public string userid;
        public string nickname;
        public string profileImageUrl;
        public string hashedTalkUserId;
        public bool messageBlocked;
        public bool supportedDevice;
    }

    static readonly KakaoFriends instance = new KakaoFriends();

    public static KakaoFriends Instance
    {
        get { return instance; }
    }

    public readonly List<Friend> appFriends = new List<Friend>();
    public readonly List<Friend> friends = new List<Friend>();

    internal void Set(List<LocalSignIn.Friend> named)
    {
        Clear();
        foreach (LocalSignIn.Friend f in named)
        {
            Friend friend = new Friend
            {
                userid = f.userId,
                nickname = f.nickName,
                profileImageUrl = f.profileImageUrl,
                // The SDK gives each friend a talk id of its own; the user id stands for it here.
                hashedTalkUserId = f.userId,
                messageBlocked = f.messageBlocked,
                supportedDevice = f.supportedDevice
            };
            if (f.appFriend)
                appFriends.Add(friend);
            else
                friends.Add(friend);
        }
    }

    internal void Clear()
    {
        appFriends.Clear();
        friends.Clear();
    }
}
