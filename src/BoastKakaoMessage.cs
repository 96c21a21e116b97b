/*
 * Coroutines that decide whether to open the boast panel after a friend match or a wave ranking
 * change, then wait until that panel closes. Each one exits quietly on any failed check. The
 * friend-match check stops on revenge mode or on a missing or system-platform friend. The rank
 * check stops on a quick start, no boast target, no matching Kakao app friend, or a target equal
 * to RankKakaoID.
 */
using System.Collections;
using UnityEngine;

public static class BoastKakaoMessage
{
	/// <summary>
	/// Holds a Kakao user id; the rank coroutine skips the panel when the found friend's userid
	/// equals it.
	/// </summary>
	static string m_RankKakaoID = string.Empty;
	public static string RankKakaoID
	{
		get { return m_RankKakaoID;}
		set {m_RankKakaoID = value;}
	}

	static string m_FriendMatchKakaoID = string.Empty;
	public static string FriendMatchKakaoID
	{
		get { return m_FriendMatchKakaoID;}
		set {m_FriendMatchKakaoID = value;}
	}

	public static IEnumerator Coroutine_FriendMatchBoastMessage()
  {
		if(StartLevel_Info.revengeMode == true)
			yield break;
    
    FriendInfo targetFriend = CommunityManager.instance.FindFriendInfo(StartLevel_Info.arenaFriendNo);
    
    if(targetFriend == null)
    	yield break;
    
    if(targetFriend.Flatform_Logined == FriendInfo.E_FlatformType.System)
    	yield break;

    PanelRoot.Show<UIPanel_boast>().Open(UIPanel_boast.E_MessageType.FriendMatch);
    
    // Polls at each end of frame, so a caller yielding on this coroutine waits until PanelRoot no
    // longer contains the panel.
    while(PanelRoot.Contains<UIPanel_boast>())
    {
    	yield return new WaitForEndOfFrame();
    }
  } 
  
  public static IEnumerator Coroutine_RankBoastMessage()
  {
  	// The friends ranking refresh is awaited first, then UpdateFriendsRank_OK is polled before any
  	// ranking data is read.
  	yield return RootScript.StartRootCoroutine(RankingManager.instance.Coroutine_UpdateFriendsRankingInfo(RankingManager.eRankingType.Wave));
  	
  	
  	while(RankingManager.instance.UpdateFriendsRank_OK == false)
  	{
  		yield return new WaitForEndOfFrame();
  	}
  	
  	if(WaveManager.instance.QuickStart != WaveManager.E_QuickStart.None)
    	yield break;
  	
  	// The result is written to shared StartLevel_Info.arenaFriendNo even when a later check exits;
  	// 0 means there is nobody to boast about.
  	StartLevel_Info.arenaFriendNo = RankingManager.instance.FindToBoastUser_no(RankingManager.eRankingType.Wave);
    
    if(StartLevel_Info.arenaFriendNo == 0)
    	yield break;
    
    FriendInfo targetFriend = CommunityManager.instance.FindFriendInfo(StartLevel_Info.arenaFriendNo);
    
    if(targetFriend == null)
    	yield break;
    
    if(targetFriend.Flatform_Logined == FriendInfo.E_FlatformType.System)
    	yield break;
    	
    KakaoFriends.Friend RankFriend = null;

    // Matches the game friend to a Kakao app friend by platform user id; the first match wins.
    foreach(KakaoFriends.Friend friend in KakaoFriends.Instance.appFriends)
    {
    	if(friend.userid == targetFriend.Platform_User_ID)
    	{
    		RankFriend = friend;
    		break;
    	}
    }
    
    
    if(RankFriend == null)
    {
    	yield break;
    }
    
    if(m_RankKakaoID.Equals(RankFriend.userid))
    	yield break;
    

    PanelRoot.Show<UIPanel_boast>().Open(UIPanel_boast.E_MessageType.Rank);
    
    while(PanelRoot.Contains<UIPanel_boast>())
    {
    	yield return new WaitForEndOfFrame();
    }
  }


}
