using System;

namespace SwiftProxy.Protocol
{
	/// <summary>
	/// Message and error codes shared with the servers. Each code is a group prefix in the high 16
	/// bits ORed with a low 16-bit index, so a value must match the server's table exactly.
	/// </summary>
	public class Code
	{
		/// <summary>
		/// Group prefixes. Each occupies bits 16 and up, leaving the low 16 bits for the
		/// per-message index; for example Match | 0x0003 is 0x00050003.
		/// </summary>
		public class HiCode
		{
			public const UInt32 Match = 0x00050000;
			public const UInt32 Play = 0x00060000;
			public const UInt32 RaidMatch = 0x00070000;
			public const UInt32 RaidBattle = 0x00080000;
		}

		/// <summary>
		/// Arena matchmaking messages. The prefix names the direction: CQ is a client request, SA
		/// the server's answer, and SN and CN are one-way notices from server or client.
		/// </summary>
		public class Match
		{
			/// <summary>
			/// Index 0x0001 is not assigned in this group; the numbering starts at 0x0002.
			/// </summary>
			public const UInt32 SN_MatchStart = HiCode.Match | 0x0002;
			
			public const UInt32 CQ_MatchStartNormal = HiCode.Match | 0x0003;
			public const UInt32 SA_MatchStartNormal = HiCode.Match | 0x0004;
			public const UInt32 CQ_MatchStartFriend = HiCode.Match | 0x0005;
			public const UInt32 SA_MatchStartFriend = HiCode.Match | 0x0006;
			public const UInt32 CQ_MatchStartRanking = HiCode.Match | 0x0007;
			public const UInt32 SA_MatchStartRanking = HiCode.Match | 0x0008;

			public const UInt32 CQ_MatchCancel = HiCode.Match | 0x0009;
			public const UInt32 SA_MatchCancel = HiCode.Match | 0x000A;

			/// <summary>
			/// These three form a handshake: the server sends Syn, the client answers with Ack, and
			/// the server then announces Complete.
			/// </summary>
			public const UInt32 SN_MatchCompleteSyn = HiCode.Match | 0x000B;
			public const UInt32 CN_MatchCompleteAck = HiCode.Match | 0x000C;
			public const UInt32 SN_MatchComplete = HiCode.Match | 0x000D;
			public const UInt32 SN_MatchSyncTimeout = HiCode.Match | 0x000E;
		}

		/// <summary>
		/// Arena room and battle messages, sharing the Play prefix 0x00060000. NN codes are used in
		/// both directions.
		/// </summary>
		public class Play
		{
			public const UInt32 NN_EnterRoom = HiCode.Play | 0x0003;		// 룸에 입장
			

			public const UInt32 SN_RegistRetry = HiCode.Play | 0x0004;		// MasterClient 재선정
			public const UInt32 NN_BanPick = HiCode.Play | 0x0005;	// BanPick 결과
			/// <summary>
			/// Indexes 0x0006 through 0x0008 are not assigned here, so 0x0009 follows 0x0005.
			/// </summary>
			public const UInt32 NN_CharacterInfos = HiCode.Play|0x0009;    // 유저들에게 캐릭터 정보A

			public const UInt32 NN_LeaveRoom = HiCode.Play | 0x000A;		// 룸 퇴장
			// Battle
			public const UInt32 SN_LoadingStart	 = HiCode.Play | 0x000B;		// 룸에 있는 모든 플레이어 로딩 시작
			public const UInt32 CN_Loading = HiCode.Play | 0x000C;		    // (Client -> Server)유저 로딩 완료
			public const UInt32 SN_Loading = HiCode.Play | 0x000D;		    // (Server -> Client)

			public const UInt32 SN_MotionStart = HiCode.Play | 0x000E;		// (Server -> Client)모션 시작
			public const UInt32 CN_MotionComplete = HiCode.Play | 0x000F;	// (Client -> Server)모션 완료
			public const UInt32 SN_BattleStart = HiCode.Play | 0x0010;		// 모션 완료(게임 시작)
			
			public const UInt32 NN_BroadcastExceptMe = HiCode.Play | 0x0011;
			public const UInt32 NN_Broadcast = HiCode.Play | 0x0012;
			
			/// <summary>
			/// CN_Lose is sent by the client, while SN_Win, SN_Draw and SN_Lose are the server's
			/// results. Index 0x0014 is skipped.
			/// </summary>
			public const UInt32 CN_Lose = HiCode.Play | 0x0013;				//패배 패킷(81A)
			public const UInt32 SN_Win = HiCode.Play | 0x0015;				//승리 패킷(8189)
			public const UInt32 SN_Draw = HiCode.Play | 0x0016;				//무승부 패킷(8188)
			public const UInt32 SN_Lose = HiCode.Play | 0x0017;				//패배 패킷(8187)

			public const UInt32 SN_CharacterSelectStart	 = HiCode.Play | 0x001A;		// Room에 존재하는 유저 캐릭터선택 시작
			public const UInt32 SN_CharacterSelectComplete  = HiCode.Play | 0x001B;	// Room에 존재하는 유저 캐릭터선택 완료


			public const UInt32 SN_Paused = HiCode.Play | 0x001C;
			public const UInt32 SN_Resumed = HiCode.Play | 0x001D;
			public const UInt32 SN_BattleSyncTime = HiCode.Play | 0x001E;

			public const UInt32 CN_GameEndDamage  = HiCode.Play | 0x001F;	// 둘파에서 둘파에게 보내는 패킷 : 공동은 제로
			public const UInt32 SN_GameEndDamage  = HiCode.Play | 0x0020;	// 둘파에서 둘파에게 보내는 패킷 : 공동은 제로
		}

		/// <summary>
		/// Raid messages. GameServer codes use the RaidMatch prefix and BattleServer codes use the
		/// RaidBattle prefix, so the same low index can appear in both groups without clashing.
		/// </summary>
		public class NetRaidCode 
		{
			#region ==== GameServer ==== 

			public const UInt32 RaidMatch_CQ_Login				= HiCode.RaidMatch | 0x0001;	// C -> Q 유저 로그인 요청
			public const UInt32 RaidMatch_SA_Login				= HiCode.RaidMatch | 0x0002;	// S -> A 유저 로그인 결과

			public const UInt32 RaidMatch_CQ_Matching			= HiCode.RaidMatch | 0x0011;	// C -> Q 유저 매칭 시작
			public const UInt32 RaidMatch_SA_Matching			= HiCode.RaidMatch | 0x0012;	// S -> A 유저 매칭 결과
			public const UInt32 RaidMatch_CQ_MatchingCancel		= HiCode.RaidMatch | 0x0013;	// C -> Q 유저 매칭 취소 요청
			public const UInt32 RaidMatch_SA_MatchingCancel		= HiCode.RaidMatch | 0x0014;	// S -> A 유저 매칭 취소 결과

			public const UInt32 RaidMatch_CQ_RoomCreate			= HiCode.RaidMatch | 0x0021;	// C -> Q 룸 생성 요청
			public const UInt32 RaidMatch_SA_RoomCreate			= HiCode.RaidMatch | 0x0022;	// S -> A 룸 생성 결과

			public const UInt32 RaidMatch_CQ_RoomEnter			= HiCode.RaidMatch | 0x0023;	// C -> Q 룸 입장 요청
			public const UInt32 RaidMatch_SA_RoomEnter			= HiCode.RaidMatch | 0x0024;	// S -> A 룸 입장 결과

			public const UInt32 RaidMatch_SN_RoomInfo			= HiCode.RaidMatch | 0x0025;	// S -> N 룸 정보 갱신
			public const UInt32 RaidMatch_SN_UserInfo			= HiCode.RaidMatch | 0x0026;	// S -> N 유저 정보 갱신
			public const UInt32 RaidMatch_SN_UserMasterInfo		= HiCode.RaidMatch | 0x0027;	// S -> N 유저 마스터 위치 정보 갱신
			public const UInt32 RaidMatch_SN_UserInfoEnd		= HiCode.RaidMatch | 0x0028;	// S -> N 유저 정보 갱신 완료

			/// <summary>
			/// The Start and Stop requests each come as a CQ/SA/SN triple: a request, the answer to
			/// the requester, and a notice to the others.
			/// </summary>
			public const UInt32 RaidMatch_CQ_MatchingUserSearchStart	= HiCode.RaidMatch | 0x0029;		// C -> Q 게스트 빠른시작 ON/OFF
			public const UInt32 RaidMatch_SA_MatchingUserSearchStart	= HiCode.RaidMatch | 0x002A;		// S -> A 게스트 빠른시작 ON/OFF
			public const UInt32 RaidMatch_SN_MatchingUserSearchStart	= HiCode.RaidMatch | 0x002B;		// S -> N 게스트 빠른시작 ON/OFF

			public const UInt32 RaidMatch_CQ_MatchingUserSearchStop		= HiCode.RaidMatch | 0x002C;	// C -> Q 게스트 빠른시작 ON/OFF
			public const UInt32 RaidMatch_SA_MatchingUserSearchStop		= HiCode.RaidMatch | 0x002D;	// S -> A 게스트 빠른시작 ON/OFF
			public const UInt32 RaidMatch_SN_MatchingUserSearchStop		= HiCode.RaidMatch | 0x002E;		// S -> N 게스트 빠른시작 ON/OFF

			public const UInt32 RaidMatch_CQ_LeaveUser			= HiCode.RaidMatch | 0x0051;	// C -> Q 유저 퇴장 요청
			public const UInt32 RaidMatch_SA_LeaveUser			= HiCode.RaidMatch | 0x0052;	// S -> A 유저 퇴장 결과
			public const UInt32 RaidMatch_SN_LeaveUser			= HiCode.RaidMatch | 0x0053;	// S -> N 유저 퇴장 결과

			public const UInt32 RaidMatch_CQ_UserKick			= HiCode.RaidMatch | 0x0054;	// C -> Q 강퇴
			public const UInt32 RaidMatch_SA_UserKick			= HiCode.RaidMatch | 0x0055;	// S -> A 강퇴
			public const UInt32 RaidMatch_SN_UserKick			= HiCode.RaidMatch | 0x0056;	// S -> N 강퇴
			public const UInt32 RaidMatch_SN_RoomDestroy		= HiCode.RaidMatch | 0x0058;	// S -> N 방 종료

			/// <summary>
			/// The indexes are not in ascending order; 0x0038 through 0x003C come after 0x0058 in
			/// this list. Uniqueness within the group is what matters, not the position in the
			/// file.
			/// </summary>
			public const UInt32 RaidMatch_CQ_Start				= HiCode.RaidMatch | 0x0038;	// C -> Q 게임 시작 요청
			public const UInt32 RaidMatch_SA_Start				= HiCode.RaidMatch | 0x0039;	// S -> A 게임 시작 결과
			public const UInt32 RaidMatch_SN_Start				= HiCode.RaidMatch | 0x003A;	// S -> N 게임 시작 공지

			public const UInt32 RaidMatch_CN_Chat				= HiCode.RaidMatch | 0x003B;	// 채팅
			public const UInt32 RaidMatch_SN_Chat				= HiCode.RaidMatch | 0x003C;	// 채팅
			#endregion

			#region ==== BattleServer ==== 

			public const UInt32 RaidBattle_CQ_Login				= HiCode.RaidBattle | 0x0001;	// C -> Q 유저 로그인 요청
			public const UInt32 RaidBattle_SA_Login				= HiCode.RaidBattle | 0x0002;	// S -> A 유저 로그인 결과
			public const UInt32 RaidBattle_SN_GameStartFail		= HiCode.RaidBattle | 0x0003;	// S -> N 게임 시작 실패

			public const UInt32 RaidBattle_CQ_EnterRoom			= HiCode.RaidBattle | 0x0004;	// C -> Q 룸/유저/몬스터 정보 갱신 요청
			public const UInt32 RaidBattle_SA_EnterRoom			= HiCode.RaidBattle | 0x0005;	// S -> A 룸/유저/몬스터 정보 갱신 결과

			public const UInt32 RaidBattle_SN_RoomInfo			= HiCode.RaidBattle | 0x0006;	// S -> N 룸 정보 갱신
			public const UInt32 RaidBattle_SN_UserInfo			= HiCode.RaidBattle | 0x0007;	// S -> N 유저 정보 갱신
			public const UInt32 RaidBattle_SN_UserPosition		= HiCode.RaidBattle | 0x0008;	// S -> N 유저 위치 정보
			public const UInt32 RaidBattle_SN_UserInfoEnd		= HiCode.RaidBattle | 0x0009;	// S -> N 유저 정보 갱신 완료

			public const UInt32 RaidBattle_SN_MonsterInfo		= HiCode.RaidBattle | 0x000A;	// S -> N 몬스터 정보 갱신
			public const UInt32 RaidBattle_SN_MonsterInfoEnd	= HiCode.RaidBattle | 0x000B;	// S -> N 몬스터 위치 정보 갱신 완료


			public const UInt32 RaidBattle_SN_LoadingStart		= HiCode.RaidBattle | 0x0010;	// S -> N 로딩 시작
			/// <summary>
			/// SN_LoadingComplete uses 0x001E even though CN_LoadingComplete is 0x0011, so the pair
			/// is not numbered consecutively.
			/// </summary>
			public const UInt32 RaidBattle_SN_LoadingComplete	= HiCode.RaidBattle | 0x001E;	// S -> N 로딩 완료
			public const UInt32 RaidBattle_CN_LoadingComplete	= HiCode.RaidBattle | 0x0011;	// C -> N 로딩 완료

			public const UInt32 RaidBattle_SN_GameStart			= HiCode.RaidBattle | 0x0012;	// S -> N 게임 시작 공지
			public const UInt32 RaidBattle_SN_GameEnd			= HiCode.RaidBattle | 0x0013;	// S -> N 게임 종료/결과 공지
			public const UInt32 RaidBattle_SN_LeaveUser			= HiCode.RaidBattle | 0x0014;	// S -> N 사용자 퇴장 공지
			public const UInt32 RaidBattle_SN_ChangeMaster		= HiCode.RaidBattle | 0x0015;	// S -> N 방장 변경 공지
			public const UInt32 RaidBattle_SN_BaseReward		= HiCode.RaidBattle | 0x0016;	// S -> N 기본 보상 공지
			public const UInt32 RaidBattle_SN_RankReward		= HiCode.RaidBattle | 0x0017;	// S -> N 랭킹 보상 공지
			public const UInt32 RaidBattle_CN_ForceDisconnect	= HiCode.RaidBattle | 0x001A;	// C -> N 강제 연결 종료
			public const UInt32 RaidBattle_CN_Chat				= HiCode.RaidBattle | 0x001B;		// 채팅
			public const UInt32 RaidBattle_SN_Chat				= HiCode.RaidBattle | 0x001C;		// 채팅
			public const UInt32 RaidBattle_SN_Contribute		= HiCode.RaidBattle | 0x001D;		// S -> N 기여도 정보 공지

			public const UInt32 RaidBattle_CN_MonsterAction		= HiCode.RaidBattle | 0x0021;	// C -> N 몬스터 행동 정보
			public const UInt32 RaidBattle_SN_MonsterAction		= HiCode.RaidBattle | 0x0022;	// S -> N 몬스터 행동 정보
			public const UInt32 RaidBattle_CN_MonsterHitToUser	= HiCode.RaidBattle | 0x0023;	// C -> N 몬스터 유저 데미지 정보
			public const UInt32 RaidBattle_SN_MonsterHitToUser	= HiCode.RaidBattle | 0x0024;	// S -> N 몬스터 유저 데미지 정보

			public const UInt32 RaidBattle_CN_HeroAction		= HiCode.RaidBattle | 0x0031;	// C -> N 영웅 행동 정보
			public const UInt32 RaidBattle_SN_HeroAction		= HiCode.RaidBattle | 0x0032;	// S -> N 영웅 행동 정보
			public const UInt32 RaidBattle_CN_HeroHitToMonster	= HiCode.RaidBattle | 0x0033;	// C -> N 영웅 몬스터 데미지 정보
			public const UInt32 RaidBattle_SN_HeroHitToMonster	= HiCode.RaidBattle | 0x0034;	// S -> N 영웅 몬스터 데미지 정보

			public const UInt32 RaidBattle_CQ_ChangeHero		= HiCode.RaidBattle | 0x0035;	// C -> Q 영웅 전직 정보
			public const UInt32 RaidBattle_SA_ChangeHero		= HiCode.RaidBattle | 0x0036;	// S -> A 영웅 전직 정보
			public const UInt32 RaidBattle_SN_ChangeHero		= HiCode.RaidBattle | 0x0037;	// S -> N 영웅 전직 정보

			public const UInt32 RaidBattle_CN_HealToHero		= HiCode.RaidBattle | 0x0038;	// C -> N 영웅 회복 데이터
			public const UInt32 RaidBattle_SN_HealToHero		= HiCode.RaidBattle | 0x0039;	// S -> N 영웅 회복 데이터
			public const UInt32 RaidBattle_CN_SettingMaxHP		= HiCode.RaidBattle | 0x003A;	// C -> N 최대 HP 설정 정보
			public const UInt32 RaidBattle_SN_SettingMaxHP		= HiCode.RaidBattle | 0x003B;	// S -> N 최대 HP 설정 정보
			public const UInt32 RaidBattle_SN_HealToServant		= HiCode.RaidBattle | 0x003E;	// S -> N 소환수 회복 데이터
			public const UInt32 RaidBattle_CQ_CCUFromMonitor	= HiCode.RaidBattle | 0x0040;	// C -> A 레이드 CCU 조회 정보
			public const UInt32 RaidBattle_SA_CCUFromMonitor	= HiCode.RaidBattle | 0x0041;	// S -> A 레이드 CCU 조회 정보

			public const UInt32 RaidBattle_CQ_CreateServant		= HiCode.RaidBattle | 0x0051;	// C -> Q 소환수 생성 정보
			public const UInt32 RaidBattle_SA_CreateServant		= HiCode.RaidBattle | 0x0052;	// S -> A 소환수 생성 결과
			public const UInt32 RaidBattle_SN_CreateServant		= HiCode.RaidBattle | 0x0053;	// S -> N 소환수 생성 결과
			public const UInt32 RaidBattle_CQ_DestroyServant	= HiCode.RaidBattle | 0x0054;	// C -> Q 소환수 파괴 정보
			public const UInt32 RaidBattle_SA_DestroyServant	= HiCode.RaidBattle | 0x0055;	// S -> A 소환수 파괴 결과
			public const UInt32 RaidBattle_SN_DestroyServant	= HiCode.RaidBattle | 0x0056;	// S -> N 소환수 파괴 결과
			public const UInt32 RaidBattle_CQ_HeroTransform		= HiCode.RaidBattle | 0x0057;	// C -> Q 영웅 변신 정보
			public const UInt32 RaidBattle_SA_HeroTransform		= HiCode.RaidBattle | 0x0058;	// S -> A 영웅 변신 결과
			public const UInt32 RaidBattle_SN_HeroTransform		= HiCode.RaidBattle | 0x0059;	// S -> N 영웅 변신 결과
			
			
			/// <summary>
			/// In the ping pair the roles are reversed: the server asks and the client answers.
			/// </summary>
			public const UInt32 RaidBattle_SQ_Ping				= HiCode.RaidBattle | 0x0061;	// S -> Q Ping 보고
			public const UInt32 RaidBattle_CA_Ping				= HiCode.RaidBattle | 0x0062;	// C -> A Ping 체크
			#endregion
		}

		/// <summary>
		/// Result codes. Zero means success. Failures reuse the group prefixes, so a failure value
		/// can equal a message code from the same group; RaidMatch | 0x0001 is both RADEMATCH_FAIL
		/// and RaidMatch_CQ_Login. Read these only as results, never as message codes.
		/// </summary>
		public class ErrorCode
		{
			public const UInt32 SUCCESS							= 0;				//성공

			#region ==== Match ====
			//실패
			public const UInt32 RADEMATCH_FAIL					= HiCode.RaidMatch | 0x0001;	//RM실패
			public const UInt32 RADEMATCH_INVALID_ARGUMENT		= HiCode.RaidMatch | 0x0002;	//RM잘못된입력
			public const UInt32 RADEMATCH_INVALID_STATE			= HiCode.RaidMatch | 0x0003;	//RM잘못된상태
			public const UInt32 RADEMATCH_DUPLICATE_USER		= HiCode.RaidMatch | 0x0004;	//RM중복유저
			public const UInt32 RADEMATCH_NOT_FIND_ROOM			= HiCode.RaidMatch | 0x0010;	//RM검색룸없음
			public const UInt32 RADEMATCH_NUMBER_ROOM_OVER		= HiCode.RaidMatch | 0x0011;	//RM룸생성수초과
			public const UInt32 RADEMATCH_USER_MAX_ROOM			= HiCode.RaidMatch | 0x0012;	//RM플레이어수초과
			public const UInt32 RADEMATCH_NOT_MASTER			= HiCode.RaidMatch | 0x0013;	//RM마스터아님
			public const UInt32 RADEMATCH_NOT_FIND_USER_IN_ROOM	= HiCode.RaidMatch | 0x0014;	//RM유저없음
			public const UInt32 RADEMATCH_ENTER_DENIED_USER		= HiCode.RaidMatch | 0x0015;	//RM킥차단
			public const UInt32 RADEMATCH_ATTACK_POWER_ERROR	= HiCode.RaidMatch | 0x0016;	//RM파티공격력부족
			public const UInt32 RADEMATCH_NOT_GAMESTART_LEAK_PERSON = HiCode.RaidMatch | 0x0017;	// RM 방생성후 시작할 때까지 레이크인원 없음
			public const UInt32 RADEMATCH_PROHIBITEHERO = HiCode.RaidMatch | 0x0018;	//RM 금지 영웅

			public const UInt32 RADEMATCH_NOT_FIND_BATTLE_SERVER= HiCode.RaidMatch | 0x0021;	// RB전투서버없음
			#endregion

			#region ==== Battle ====
			//실패
			public const UInt32 RADEBATTLE_FAIL					= HiCode.RaidBattle | 0x0001;	//RB실패
			public const UInt32 RADEBATTLE_DUPLICATE_USER		= HiCode.RaidBattle | 0x0002;	//RB중복유저
			public const UInt32 RADEBATTLE_NOT_SAME_RAID_INDEX	= HiCode.RaidBattle | 0x0003;	//RB다른레이드
			public const UInt32 RADEBATTLE_NOT_COLLECT_RAID_INDEX	= HiCode.RaidBattle | 0x0004;	//RB다른레이드
			public const UInt32 RADEBATTLE_ROOM_FULL_USER		= HiCode.RaidBattle | 0x0005;	//RB플레이어수초과
			public const UInt32 RADEBATTLE_NOT_COLLECT_DATA		= HiCode.RaidBattle | 0x0006;	//RB잘못된정보
			public const UInt32 RADEBATTLE_NOT_COLLECT_ROOM_STATE= HiCode.RaidBattle | 0x0007;	//RB잘못된방상태
			public const UInt32 RADEBATTLE_HERO_DEAD			= HiCode.RaidBattle | 0x0008;	//RB영웅 사망 상태
			public const UInt32 RADEBATTLE_HERO_DATA_ERROR		= HiCode.RaidBattle | 0x0009;	//RB영웅 데이터 오류
			public const UInt32 RADEBATTLE_ROOM_ENTER_FAIL		= HiCode.RaidBattle | 0x0080;	//RB룸 입장 실패
			public const UInt32 RADEBATTLE_ALL_USER_NOT_CONNECT	= HiCode.RaidBattle | 0x0081;	//RB룸 전원 Connect 실패
			public const UInt32 RADEBATTLE_ALL_USER_NOT_LOADING	= HiCode.RaidBattle | 0x0082;	//RB룸 전원 로딩 실패
			#endregion
			
		}
	}
}
