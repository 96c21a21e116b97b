using System;

/// <summary>
/// A friend (or a recommended user) as the friend lists show them: the user's number, level and
/// nickname, the platform they play on and signed in with, the hero they show (m_HeroInfo, null
/// when their public data has none) and the times of their last sign-in and tag.
/// </summary>
public class FriendInfo
{
	/// <summary>
	/// Where the friendship comes from: the game's own list, the messenger's, or both.
	/// </summary>
	public enum E_FlatformType
	{
		System,
		Kakao,
		Both,
	}

	public long ID;
	public int Lv;
	public string NicName = string.Empty;
	public HeroInfo m_HeroInfo;

	public DateTime Ipt_Time;
	public string Img_Link_Url = string.Empty;
	public int Platform_Type;
	public string Public_Data = string.Empty;
	public string Platform_User_ID = string.Empty;
	public DateTime LoginTime = DateTime.MinValue;
	public byte UserStatus;
	public E_FlatformType Flatform_Logined = E_FlatformType.System;

	public DateTime TagmeTime;
	public int TagmeCount;

	public bool MessageBlocked;
	public bool KakaoProfileImageBlocked;
}
