/*
 * Maps the four wave map indices 10000 to 10003 to difficulty, sprite name and localized reward
 * and label text. The static helpers do the same for a raw index. Unknown indices fall back to the
 * normal texts.
 */
using UnityEngine;

public class WaveStageInfo 
{
	public enum eStageDifficulty
	{
		eNormal = 0,
		eHard,
		eVeryHard,
		eFinalityHard,

		/// <summary>
		/// With eNormal at 0, eMAX equals 4, the number of real difficulties.
		/// </summary>
		eMAX,
	}

	public int MapIndex = 0;
	public string strStageName = string.Empty;

	public void Clear()
	{
		MapIndex = 0;
		strStageName = string.Empty;
	}

	public string SpriteFarmeName
	{
		get
		{
			switch( MapIndex )
			{
			case 10000: 
				return "wave_normal";
				
			case 10001: 
				return "wave_hard";
				
			case 10002:
				return "wave_veryhard";

			case 10003:
				return "wave_finalityhard";
			}
			// Any other map index shows the normal sprite.
			return "wave_normal";
		}
	}

	public string RewardInfo
	{
		get
		{
			switch( MapIndex )
			{
			case 10000: 
				return LocaleString.Find("Wave.Reward_Stage_Normal");
				
			case 10001: 
				return LocaleString.Find("Wave.Reward_Stage_Hard");
				
			case 10002:
				return LocaleString.Find("Wave.Reward_Stage_VeryHard");

			case 10003:
				return LocaleString.Find("Wave.Reward_Stage_FinalityHard");
			}
			return LocaleString.Find("Wave.Reward_Stage_Normal");
		}
	}

	// Wave 난이도 구분
	public static WaveStageInfo.eStageDifficulty GetWaveDifficulty( int i_iMapIndex )
	{
		switch( i_iMapIndex )
		{
		case 10000: 
			return WaveStageInfo.eStageDifficulty.eNormal;
			
		case 10001: 
			return WaveStageInfo.eStageDifficulty.eHard;
			
		case 10002:
			return WaveStageInfo.eStageDifficulty.eVeryHard;
		
		case 10003:
			return WaveStageInfo.eStageDifficulty.eFinalityHard;
		}
		// Unlike the string lookups, an unknown index here yields eMAX rather than eNormal.
		return WaveStageInfo.eStageDifficulty.eMAX;
	}
	
	// Wave 난이도 문자열 구분
	public static string GetWaveDifficultyString( int i_iMapIndex )
	{
		switch( i_iMapIndex )
		{
		case 10000: 
			return LocaleString.Find("Wave.Normal");
			
		case 10001: 
			return LocaleString.Find("Wave.Hard");
			
		case 10002:
			return LocaleString.Find("Wave.VeryHard");
		
		case 10003:
			return LocaleString.Find("Wave.FinalityHard");
		}
		return LocaleString.Find("Wave.Normal");
	}
}
