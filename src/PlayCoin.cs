/*
 * Models one play-count resource: Current counts up to Max, and between server syncs the client
 * estimates one recharge per ChargeCycle seconds. SetServerSyncInfo applies the server's count and
 * elapsed seconds in a way that depends on CoinType, and stamps UpdatedTime. UpdateEstimate then
 * measures elapsed time from that stamp and moves it forward each time it charges or counts time.
 */
using System;
using UnityEngine;

// 플레이 횟수 (MAX 제한) 관련
public class PlayCoin
{
    public enum PlayCoinType
    {
		Mission = 0,
		Arena,
		Wave,
		Tower,
		Pig,
		GuildDungeon,
		Monster,
		GuildGiantBoss,
		Pvp,
		PvpLeague,
		GuildSiegeBattle,
		GuildSiegeDungeon,
		GuildBattle,
		NetPlay,
		AphroditeQuest,		// 아프로디테 모험
    }
	public PlayCoinType CoinType { get; private set; }
	public string ChargeType { get; private set; }
	public int Max { get; private set; }
	public void SetMax(int maxCount) { Max = maxCount; }
	public int ChargeCycle { get; private set; }
	public int Current { get; private set; }
	/// <summary>
	/// Seconds left until the next coin; only the cycle-based recharge paths recompute it.
	/// </summary>
	public int SecondsToCharge { get; private set; }	// 다음 회복까지 남은 시간
	public long PassedSeconds { get; private set; }     // 지난 시간 
	public DateTime UpdatedTime { get; private set; }

	public bool isFull { get { return Current >= Max; } }
	public bool isEmpty { get { return Current <= 0; } }
	/// <summary>
	/// Shows minutes and zero-padded seconds, e.g. 125 gives "2:05"; a full coin shows "MAX".
	/// </summary>
	public string SecondsToChargeText
	{
		get
		{
			if (isFull)
				return "MAX";

			int minutes = SecondsToCharge / 60;
			int seconds = SecondsToCharge % 60;

			return string.Format("{0}:{1:00}", minutes, seconds);
		}
	}

	public PlayCoin( PlayCoinType coinType, string chargeType, int maxCount, int rechargeCycle )
	{
		this.CoinType = coinType;
		this.ChargeType = chargeType;
		this.Max = maxCount;
		this.ChargeCycle = rechargeCycle;
	}
 
	public void SetServerSyncInfo( int count, long passedSec )
	{
		UpdatedTime = DateTime.Now;

		// default Pass 시간과 total count 를 복구한다.
		switch( CoinType )
		{
            case PlayCoinType.Pig:
            case PlayCoinType.GuildDungeon:
            case PlayCoinType.GuildGiantBoss:
			case PlayCoinType.PvpLeague:
			case PlayCoinType.NetPlay:
			case PlayCoinType.AphroditeQuest:
				// For these types, a non-positive passed time means a full refill, so count is
				// ignored and Current becomes Max.
				if( passedSec <= 0 )
				{
					PassedSeconds = 0;
					
					Current = Max;
				}
				else
				{
					PassedSeconds = passedSec;
					
					Current = count;
				}
				break;

			case PlayCoinType.Arena:
				if( passedSec <= 0 )
				{
					PassedSeconds = 0;

					Current = Max;
				}
				else
				{
					PassedSeconds = passedSec;

					Current = count;
				}
				break;

			case PlayCoinType.GuildSiegeBattle:
			case PlayCoinType.GuildSiegeDungeon:
				// Siege types take both server values as given, with no refill or recharge math.
				PassedSeconds = passedSec;
				
				Current = count;
				break;

			default:
				// Pass 시간은 default 로 복구한다.
				// SecondsToCharge을 계산해준다.
				if( count < Max && passedSec != 0 )
				{
					int chargeCount = Mathf.Min( (int)(passedSec / ChargeCycle), Max-count, Int16.MaxValue );
					Current = count + chargeCount;
					
					if( Current < Max )
					{
						PassedSeconds = (int)(passedSec % ChargeCycle);
						SecondsToCharge = ChargeCycle - (int)(PassedSeconds);
					}
					else
					{
						PassedSeconds = 0;
						SecondsToCharge = 0;
					}
				}
				else
					Current = count;
				break;
		}

	}

	// 플레이 코인의 현재 상태를 갱신한다. 
	// 다음 갱신 시간 // 다음 갱신까지 남은 시간 // 갱신 충전되 ㄴ코인의 수
	public void UpdateEstimate( DateTime now, bool resetMax )
	{
		if( isFull )
			return;

		if( now < UpdatedTime )
			return;

		// cycle 이 0인 경우가 있으면 안됨( 하드코딩된 시간이 0 이면 안된다. )
		if (ChargeCycle == 0)
			return;

		// Returning on zero before moving UpdatedTime keeps sub-second calls from discarding time,
		// since the fraction keeps accruing from the old stamp.
		int elapsed = (int)(now - UpdatedTime).TotalSeconds;
		if( elapsed == 0 )
			return;
		
		UpdatedTime = now;
		PassedSeconds +=  elapsed;
		if( PassedSeconds < ChargeCycle )
		{
			SecondsToCharge = ChargeCycle - (int)PassedSeconds;
		}
		else
		{
			// For example, ChargeCycle 600, PassedSeconds 1300, Current 1 and Max 5 give 2
			// charges; Current becomes 3, PassedSeconds 100 and SecondsToCharge 500.
			int chargeCount = Mathf.Min( (int)(PassedSeconds / ChargeCycle), Max-Current, Int16.MaxValue );
			if( chargeCount <= 0 )
				return;

			// 볼륨 회복형
			if( resetMax )
				Current = Max;
			else
				Current += chargeCount;

			// 다음 회복 시간 계산
			if( Current < Max )
			{
				int passed = ChargeCycle * chargeCount;
				PassedSeconds -= passed;
				if (PassedSeconds < 0)
					PassedSeconds = 0;

				SecondsToCharge = ChargeCycle - (int)(PassedSeconds);
			}
			else
			{
				PassedSeconds = 0;
				SecondsToCharge = 0;
			}
		}
	}
}
