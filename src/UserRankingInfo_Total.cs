/*
 * Holds one user's entry in a ranking list along with boolean flags set by other code, and formats
 * clearTime, a whole number of seconds, for display. Reset puts every field back to its
 * initializer value.
 */
using UnityEngine;

public class UserRankingInfo_Total {

	public bool		IsWave			= false;
	public bool		IsMonster		= false;
	public bool		IsPvpLeague		= false;
	public bool		IsTotalBattle	= false;
	public bool		IsTimeAttack	= false;
	public bool		IsRaid			= false;
	public int		version			= 0;		
	public long		user_no			= 0;
	public int		user_lv			= 0;		
	public int		user_HeroIndex	= 0;		
	public string	user_name		= string.Empty;
	public int		user_Ranking	= 0;
	public int		user_RankingPoint = 0;
	public int		clearMapIndex	= 0;
	public int		clearStage		= 0;
	public int		clearTime		= 0;
	public double	user_RP			= 0;
	public float	clearTime_RealNumber = 0.0f;

	public void Reset()
	{
		IsWave = false;
		IsMonster = false;
		IsPvpLeague = false;
		IsTotalBattle = false;
		IsTimeAttack = false;
		IsRaid		= false;
		version	= 0;
		user_no	= 0;
		user_lv	= 0;
		user_HeroIndex	= 0;
		user_name = string.Empty;
		user_Ranking = 0;
		user_RankingPoint = 0;	
		clearMapIndex	= 0;
		clearStage	= 0;
		clearTime = 0;
		user_RP		= 0;
		clearTime_RealNumber = 0.0f;
	}

	/// <summary>
	/// Splits seconds by integer division and remainder: 125 gives 2 minutes 5 seconds, shown as
	/// the minute and second values each followed by its localized unit. Under a minute only
	/// seconds are shown, and 0 gives an empty string.
	/// </summary>
	public string clearTimeToString_Locale {
		get {
			if (this.clearTime == 0) return string.Empty;
			string str = string.Empty;
			int min = (int)(this.clearTime / 60);
			int sec = (int)(this.clearTime % 60);
			if (min == 0) {
				str = sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
			}
			else {
				str = min.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
			}
			return str;
		}
	}
	
	/// <summary>
	/// Zero-padded minutes and seconds: 125 gives "02:05". Minutes are not capped at 59, so 6000
	/// gives "100:00", and 0 returns "00:00" straight away.
	/// </summary>
	public string clearTimeToString {
		get {
			if (this.clearTime == 0) return "00:00";
			string str = string.Empty;
			int min = (int)(this.clearTime / 60);
			int sec = (int)(this.clearTime % 60);
			str = string.Format("{0:D2}" , min) + ":" + string.Format("{0:D2}" , sec);
			return str;
		}
	}
}
