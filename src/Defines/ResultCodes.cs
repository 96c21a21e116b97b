// The server's result codes (o_result) that the screens and managers test, under the names their
// callers use. As in Shared/ErrorCodes.cs, success is 0 and the other numbers are the order they
// are listed in.

/// <summary>
/// Results of the community (friend) calls.
/// </summary>
public enum ServiceReturnCode
{
	Success = 0,
	FriendCountMax = 1,
	FriendDuplicateDelete = 2,
	Community_MeNotFound = 3,
	FriendTagDoubleInsert = 4,
	FriendMailSendListEmpty = 5,
	NonFriendSendedRequest = 6,
	Community_NotClearStoryStage = 7,
}

/// <summary>
/// Restrictions the login call answers for an account that may not play.
/// </summary>
public enum ClientErrorCode
{
	RestrictedUserUnregister = 1,
	RestrictedUserPermanent = 2,
	RestrictedUserPeriod = 3,
	RestrictedUserInvalid = 4,
	RestrictedUserRegister = 5,
	RestrictedUserSleep = 6,
}

/// <summary>
/// Result of the arena keep-win call as its panel reads it; 0 is success, as in every o_result.
/// </summary>
public enum PacketErr
{
	PACKET_RESULT_SUCCEED = 0,
}

/// <summary>
/// Result of the friend search call.
/// </summary>
public enum MsgAckCode
{
	OK = 0,
}

namespace GameEnum
{
	/// <summary>
	/// Results of the event dungeon coin shop call.
	/// </summary>
	public enum WebErrorCode
	{
		NoError = 0,
		SQL_EVENT_DUNGEON_NOT_FOUNT = 1,
		SQL_EVENT_NOT_OPEN = 2,
		SQL_NOT_ENOUGH_EVENT_COIN = 3,
		SQL_NOT_ENOUGH_EVENT_COIN_SHOP = 4,
	}
}

namespace Error_Define.Core
{
	/// <summary>
	/// Failures of the round start call that the stage screen answers with its own message.
	/// </summary>
	public enum Result : uint
	{
		ERROR_SERVICE_LOGIC_SHORTAGE_USER_ENERGY = 1,
		ERROR_SERVICE_LOGIC_SHORTAGE_ENERGY_FOR_COUNT_QUEST = 2,
		ERROR_SERVICE_LOGIC_SHORTAGE_USER_MONEY = 3,
		ERROR_SERVICE_LOGIC_NOT_CLEAR_PREVIOUS_MISSION = 4,
	}
}
