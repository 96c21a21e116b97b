// Enumerations of the Define namespace.
namespace Define
{
	/// <summary>
	/// Rune slots of a hero, in the order a hero's runes are listed and stored; Max is the count.
	/// </summary>
	public enum eRuneSlot
	{
		LeftUpper,
		RightUpper,
		LeftLower,
		RightLower,
		LeftUpper1,
		RightUpper1,
		LeftLower1,
		RightLower1,
		LeftChaos,
		RightChaos,
		LeftSpecial,
		RightSpecial,
		Max
	}

	/// <summary>
	/// Push and SMS alarm consent flags, as the settings send them to the server.
	/// </summary>
	public enum ALARM_FLAGS : sbyte
	{
		DenyAlarm = 0,
		AgreeAlarm = 2,
		AgreeAlarm_NightAlarm = 3,
	}

	/// <summary>
	/// Token kinds a mail can carry, numbered as the mail's attached point index.
	/// </summary>
	public enum eMail_Token_Type
	{
		Mail_Token_FriendPoint = (int)AttachedItemJson.E_PointType.FriendShipPoint,
	}
}
