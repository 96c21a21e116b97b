/*
 * Keeps app-wide settings as static properties. Most of them are backed by a static _temp field
 * whose setter writes to PlayerPrefs under a fixed key, then updates the field; the getter reads
 * only the field. InitializeApplication runs through the AppInitializer hook: it restricts
 * rotation to landscape and fills the cached fields from PlayerPrefs. The guild party slots are
 * the exception, since their keys include the current user number. SetPartyNum loads those slots,
 * so it can only run once Player_Info.instance exists. The plain auto-properties are never saved
 * and start false on every launch.
 */
using System;
using UnityEngine;

[AppInitializer]
public class GameOption : RootScript.IAppInitializer
{
    /// <summary>
    /// Loads the four guild party slots from keys that end in the user number, so each account on
    /// the device keeps its own choice. For user 12345 the boss key is "GuildBossParty12345". A
    /// missing key yields 11, not the field initializer 0.
    /// </summary>
    static public void SetPartyNum()
    {
        GuildBossParty_temp = PlayerPrefs.GetInt(string.Format("GuildBossParty" + Player_Info.instance.User_no.ToString()), 11);      //길드 보스전 로컬저장
        GuildSiegeParty_temp = PlayerPrefs.GetInt(string.Format("GuildSiegeParty" + Player_Info.instance.User_no.ToString()), 11);    //길드 레이드 로컬저장
        GuildDungeonParty_temp = PlayerPrefs.GetInt(string.Format("GuildDungeonParty" + Player_Info.instance.User_no.ToString()), 11);    //길드 레이드 로컬저장
        GuildTowerParty_temp = PlayerPrefs.GetInt(string.Format("GuildTowerParty" + Player_Info.instance.User_no.ToString()), 11);    //길드 레이드 로컬저장
    }

    /// <summary>
    /// Only the guild group is mapped. A guild mode returns its cached slot, and any other mode,
    /// including the default eMax, Wave or Tower, yields 11. Every other group yields 0.
    /// </summary>
    static public int GetModeParty(Player_Info.ePartyGroup PartyGroup, GameModePartyFlags Mode = GameModePartyFlags.eMax)
    {
        switch(PartyGroup)
        {
            case Player_Info.ePartyGroup.eGroup_Guild:
                {
                    switch(Mode)
                    {
                        case GameModePartyFlags.GuildBoss:      return GuildBossParty;
                        case GameModePartyFlags.GuildSiege:     return GuildSiegeParty;
                        case GameModePartyFlags.GuildTower:     return GuildTowerParty;
                        case GameModePartyFlags.GuildDungeon:   return GuildDungeonParty;
                    }
                    
                    return 11;
                }
        }
        return 0;
    }

	/// <summary>
	/// The setter saves before caching, and the getter never reads PlayerPrefs. A value written to
	/// the same key elsewhere is not seen until InitializeTempValue runs again.
	/// </summary>
	public static float     volume  // 볼륨
	{
		get
		{
			return volume_temp;
		}
		set
		{
			PlayerPrefs.SetFloat( "Audio.Volume", value );
			volume_temp		= value;
		}
	}
	/// <summary>
	/// Starts at 1.0, the same default the loader uses when no Audio.Volume key exists.
	/// </summary>
	static float            volume_temp = 1.0f;
	
	public static bool      mute    // 볼륨 On/off
	{
		get
		{
			return mute_temp;
		}
		set
		{
			// Booleans are stored as 1 or 0, and the loader treats any stored value above 0 as
			// true.
			int iValue	= value ? 1 : 0;
			PlayerPrefs.SetInt( "Audio.Mute", iValue );
			mute_temp		= value;
		}
	}
	static bool             mute_temp = false;

    /// <summary>
    /// The four channel volumes and mutes use their own keys, separate from the master volume and
    /// mute; nothing shown here combines them.
    /// </summary>
    public static float volumeChannel0  // 볼륨  메인
    {
        get
        {
            return volumeChannel0_temp;
        }
        set
        {
            PlayerPrefs.SetFloat("Audio.Channel0.Volume", value);
            volumeChannel0_temp = value;
        }
    }
    static float volumeChannel0_temp = 1.0f;

    public static float volumeChannel1  // 볼륨  bgm
    {
        get
        {
            return volumeChannel1_temp;
        }
        set
        {
            PlayerPrefs.SetFloat("Audio.Channel1.Volume", value);
            volumeChannel1_temp = value;
        }
    }
    static float volumeChannel1_temp = 1.0f;

    public static float volumeChannel2  // 볼륨  효과
    {
        get
        {
            return volumeChannel2_temp;
        }
        set
        {
            PlayerPrefs.SetFloat("Audio.Channel2.Volume", value);
            volumeChannel2_temp = value;
        }
    }
    static float volumeChannel2_temp = 1.0f;

    public static float volumeChannelFx  // 볼륨 flex
    {
        get
        {
            return volumeChannelFx_temp;
        }
        set
        {
            PlayerPrefs.SetFloat("Audio.ChannelFx.Volume", value);
            volumeChannelFx_temp = value;
        }
    }
    static float volumeChannelFx_temp = 1.0f;

	public static bool  muteChannel0	// 볼륨 On/off
	{
		get
		{
			return muteChannel0_temp;
		}
		set
		{
			int iValue	= value ? 1 : 0;
			PlayerPrefs.SetInt( "Audio.Channel0.Mute", iValue );
			muteChannel0_temp		= value;
		}
	}
	static bool             muteChannel0_temp = false;

    public static bool muteChannel1 // 볼륨 On/off
    {
        get
        {
            return muteChannel1_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Audio.Channel1.Mute", iValue);
            muteChannel1_temp = value;
        }
    }
    static bool muteChannel1_temp = false;

    public static bool muteChannel2 // 볼륨 On/off
    {
        get
        {
            return muteChannel2_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Audio.Channel2.Mute", iValue);
            muteChannel2_temp = value;
        }
    }
    static bool muteChannel2_temp = false;

    public static bool muteChannelFx // 볼륨 On/off
    {
        get
        {
            return muteChannelFx_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Audio.ChannelFx.Mute", iValue);
            muteChannelFx_temp = value;
        }
    }
    static bool muteChannelFx_temp = false;

    public static bool autoBattle	// 자동 싸우기
	{
		get
		{
			return autoBattle_temp;
		}
		set
		{
			int iValue	= value ? 1 : 0;
			// The key must match the one read in InitializeTempValue exactly; changing only one
			// side would drop the saved choice.
			PlayerPrefs.SetInt( "Control.AutioBattle", iValue );
			autoBattle_temp		= value;
		}
	}
	static bool				autoBattle_temp		= false;

    public static bool autoTag      // 자동 태그
    {
        get
        {
            return autoTag_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Control.AutoTag", iValue);
            autoTag_temp = value;
        }
    }
    /// <summary>
    /// The only control flag that defaults to on, both here and through the default of 1 in the
    /// loader.
    /// </summary>
    static bool autoTag_temp = true;

    public static bool autoSupportersSpawn      // 서포터 소환 자동
    {
        get
        {
            return autoSupportersSpawn_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Control.AutoSupportersSpawn", iValue);
            autoSupportersSpawn_temp = value;
        }
    }
    static bool autoSupportersSpawn_temp = false;

    public static bool autoSkill    // 자동 스킬
    {
        get
        {
			// When StartLevel_Info.enableAutoSkill is false, the getter reports false even if the
			// stored choice is true. The setter still saves the choice, so it returns once that
			// switch allows auto skill.
			if (!StartLevel_Info.enableAutoSkill) return false;
            return autoSkill_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Control.AutioSkill", iValue);
            autoSkill_temp = value;
        }
    }
	static bool autoSkill_temp		= false;
	
	public static int       maxFPS
	{
		get
		{
			return maxFPS_temp;
		}
		set
		{
			// The raw value is saved and cached, but any negative value, such as the initial -1,
			// becomes 60 for Application.targetFrameRate. The frame rate is applied only by this
			// setter; loading at start only fills the cache.
			PlayerPrefs.SetInt( "Graphic.MaxFPS", value );
			
			int iValue	= value;
			if( 0 > iValue )
				iValue	= 60;
			
			UnityEngine.Application.targetFrameRate	= iValue;
			maxFPS_temp		= value;
		}
	}
	/// <summary>
	/// -1 is the unset value; the setter turns any negative value into 60 frames per second.
	/// </summary>
	static int              maxFPS_temp = -1;

	public static int       cameraMode
	{
		get { return cameraMode_temp; }
		set
		{
			PlayerPrefs.SetInt( "Graphic.CameraMode", value );
			cameraMode_temp	= value;
		}
	}
	static int              cameraMode_temp = 1;

    public static bool readTerms                // 이용약관 동의 여부
    {
        get
        {
            return readTerms_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("readTerms", iValue);
            readTerms_temp = value;
        }
    }
	static bool             readTerms_temp = false;

    public static bool agreeMarketing           // 마케팅 약관 동의 여부
    {
        get
        {
            return agreeMarketing_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("agreeMarketing", iValue);
            agreeMarketing_temp = value;
        }
    }
	static bool             agreeMarketing_temp = false;

    public static bool sendKakaoPPI             // 카카오 PPI 샌드
    {
        get
        {
            return sendKakaoPPI_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("sendKakaoPPI", iValue);
            sendKakaoPPI_temp = value;
        }
    }
	static bool             sendKakaoPPI_temp = false;

    public static bool sendKakaoPPIReward       // 카카오 PPI 샌드 - 보상
    {
        get
        {
            return sendKakaoPPIReward_temp;
        }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("sendKakaoPPIReward", iValue);
            sendKakaoPPIReward_temp = value;
        }
    }
	static bool             sendKakaoPPIReward_temp = false;

    /// <summary>
    /// This and the flags through enableReviewEvent have no PlayerPrefs backing, so they are false
    /// on each launch until assigned.
    /// </summary>
    public static bool enableGuestLogin         // 체험 계정 로그인 유무
    {
        get; set;
    }

    public static bool isGuestLogin             // 체험 계정 로그인 중인지
    {
        get; set;
    }

    public static int       qualityLevel
	{
		get { return qualityLevel_temp; }
		set
		{
			// Negative values are clamped to 0 before both saving and caching, so -2 becomes 0. No
			// upper bound is applied here.
			PlayerPrefs.SetInt( "Graphic.qualityLevel", Math.Max( (int)0, value ) );
			qualityLevel_temp	= Math.Max( (int)0, value );
		}
	}
	/// <summary>
	/// On first launch InitializeTempValue may raise this to 2 based on screen size.
	/// </summary>
	static int              qualityLevel_temp = 1;	// Middle

    public static bool isQA                     // QA Mode 유무
    {
        get; set;
    }

    public static bool enableCupon { get; set; }

    public static bool enableReviewEvent { get; set; }
	
	public static bool kakaoMessageBlocked
	{
		get { return kakaoMessageBlocked_temp; }
		set {
			int iValue	= value ? 1 : 0;
			PlayerPrefs.SetInt( "Option.kakaoMessageBlocked", iValue );
			kakaoMessageBlocked_temp	= value;
		}
	}
	static bool             kakaoMessageBlocked_temp = false;

    public static bool notifyVibrate            // 알림시 진동
    {
        get { return notifyVibrate_temp; }
        set {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.notifyVibrate", iValue);
            notifyVibrate_temp = value;
        }
    }
	static bool             notifyVibrate_temp      = true;

    public static bool battleVibrate            // 전투 타격시 진동
    {
        get { return battleVibrate_temp; }
        set
        {
            int iValue = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.battleVibrate", iValue);
            battleVibrate_temp = value;
        }
    }
    static bool             battleVibrate_temp      = true;
	
	public static bool kakaoProfileImageBlocked
	{
		get { return kakaoProfileImageBlocked_temp; }
		set
		{
			int iValue	= value ? 1 : 0;
			PlayerPrefs.SetInt( "Option.kakaoProfileImageBlocked", iValue );
			kakaoProfileImageBlocked_temp	= value;
		}
	}
    static bool             kakaoProfileImageBlocked_temp = false;

    //! 알람 수신 여부
    [Flags]
    public enum AlarmOptionFlags : sbyte
    {
        Off  = 0x00,
        NightOn = 0x01,
        DayOn  = 0x02,
        /// <summary>
        /// AllOn is 1 | 2 = 3, the default the loader uses for both alarm settings.
        /// </summary>
        AllOn = NightOn | DayOn,
    }

    //! 푸시 알람 수신 여부
    public static sbyte PushAlarmFlags
    {
        get { return PushAlarmFlags_temp; }
        set
        {
            // The sbyte widens to int for PlayerPrefs. Only sbyte values are ever written, so the
            // (sbyte) cast in the loader restores the same flags.
            int iValue = value;
            PlayerPrefs.SetInt("Option.PushAlarmFlags", iValue);
            PushAlarmFlags_temp = value;
        }
    }
    static sbyte            PushAlarmFlags_temp = (sbyte)AlarmOptionFlags.AllOn;
	
	//! SMS 알람 수신 여부
	public static sbyte SmsAlarmFlags
	{
		get { return SmsAlarmFlags_temp; }
		set
		{
			int iValue = value;
			PlayerPrefs.SetInt("Option.SmsAlarmFlags", iValue);
			SmsAlarmFlags_temp = value;
		}
	}
	/// <summary>
	/// Defaults to both night and day alarms on, like the push flags.
	/// </summary>
	static sbyte            SmsAlarmFlags_temp = (sbyte)AlarmOptionFlags.AllOn;

	public static bool EnableShadow
	{
		set
		{
			int iValue	= value ? 1 : 0;
			PlayerPrefs.SetInt( "Option.EnableShadow", iValue );
			EnableShadow_temp	= value;
		}
		get
		{
			return EnableShadow_temp;
		}
	}
	static bool				EnableShadow_temp	= true;
	
	public static bool EnableHud
	{
		set
		{
			int iValue	= value ? 1 : 0;
			PlayerPrefs.SetInt( "Option.EnableHud", iValue );
			EnableHud_temp	= value;
		}
		get
		{
			return EnableHud_temp;
		}
	}
	static bool				EnableHud_temp	= true;
	
	public static bool EnableLocalPush
	{
		set
		{
			int iValue	= value ? 1 : 0;
			PlayerPrefs.SetInt( "Option.EnableLocalPush", iValue );
			EnableLocalPush_temp	= value;
		}
		get
		{
			return EnableLocalPush_temp;
		}
	}
	static bool				EnableLocalPush_temp	= true;
	
	/// <summary>
	/// This and the shop switches below are in-memory auto-properties, false on each launch until
	/// assigned.
	/// </summary>
	public static bool showedWebMainPage
	{
		get;	set;
	}
	
	//! 30일 유료 상점 오픈 여부
	public static bool enable30DaysShop { get; set; }

    //! 최초 유료 상점
    public static bool enablePremiumShop { get; set; }
    
    //! Lucky Box 상점 여부
    public static bool enableLuckyBoxShop { get; set; }

    //! GemGemPang 광고 팝업 여부
    public static bool enableFreeGemShop { get; set; }

	//! 자리비움 상태에서 초당 신수 획득 개선 기능 
	public static bool enableAutoGame { get; set; }

    //! 후원 상점 여부
    public static bool enablefridayshop { get; set; }

    //! 팝업 후원
    public static bool enablepopupshop { get; set; }

    //! 금요 후원 상점 쿠폰으로 열었는지 여부
    public static bool openfridayshop { get; set; }

    public static bool openedfridayshop { get; set; }
   
    public static bool enableGrowthPocket { get; set; }



	/// <summary>
	/// Unlike the others, the field is named without _temp; InitializeTempValue still loads it from
	/// "Enable.RuneEffect" with default 1.
	/// </summary>
	static bool runeConvertEffect = true;
	public static bool EnableRuneConvertEffect
	{
		get { return runeConvertEffect; }
		set
		{
			int i = value?1:0;		
			PlayerPrefs.SetInt("Enable.RuneEffect",i );
			runeConvertEffect = value;
		}
	}
	
	/// <summary>
	/// WaveParty and TowerParty use fixed keys shared by every account on the device, unlike the
	/// guild slots below.
	/// </summary>
	static int WaveParty_temp = 0;
	public static int WaveParty
	{
		get{return WaveParty_temp;}
		set
		{
			PlayerPrefs.SetInt("WaveParty", value);
			WaveParty_temp = value;
		}
	}

	static int TowerParty_temp = 0;
	public static int TowerParty
	{
		get{return TowerParty_temp;}
		set
		{
			PlayerPrefs.SetInt("TowerParty", value);
			TowerParty_temp = value;
		}
	}



	/// <summary>
	/// The guild slot fields stay 0 until SetPartyNum loads them. Their setters build the key from
	/// Player_Info.instance.User_no, so they also need a current player.
	/// </summary>
	static int GuildBossParty_temp = 0;
    public static int GuildBossParty			// 길드 보스전 로컬
	{
		get{return GuildBossParty_temp;}
		set
		{
			PlayerPrefs.SetInt(string.Format("GuildBossParty" + Player_Info.instance.User_no.ToString()), value);
			GuildBossParty_temp = value;
		}
	}
	static int GuildSiegeParty_temp = 0;
    public static int GuildSiegeParty			// 길드 레이드 로컬
	{
		get{return GuildSiegeParty_temp;}
		set
		{
			PlayerPrefs.SetInt(string.Format("GuildSiegeParty" + Player_Info.instance.User_no.ToString()), value);
			GuildSiegeParty_temp = value;
		}
	}
	static int GuildDungeonParty_temp = 0;
    public static int GuildDungeonParty       	// 길드 레이드 로컬
	{
		get{return GuildDungeonParty_temp;}
		set
		{
			PlayerPrefs.SetInt(string.Format("GuildDungeonParty" + Player_Info.instance.User_no.ToString()), value);
			GuildDungeonParty_temp = value;
		}
	}
	static int GuildTowerParty_temp = 0;
    public static int GuildTowerParty       	// 길드 레이드 로컬
	{
		get{return GuildTowerParty_temp;}
		set
		{
			PlayerPrefs.SetInt(string.Format("GuildTowerParty" + Player_Info.instance.User_no.ToString()), value);
			GuildTowerParty_temp = value;
		}
	}
	
	/// <summary>
	/// Values run from Wave = 0 to GuildDungeon = 5, then eMax = 6 and eNone = 7. GetModeParty uses
	/// eMax as its default argument.
	/// </summary>
	public enum GameModePartyFlags : sbyte
	{
		Wave = 0,
		Tower,
		GuildTower,
		GuildBoss,
		GuildSiege,
		GuildDungeon,
		eMax,
		eNone
	}

    /// <summary>
    /// Allows rotation between the two landscape orientations only, then loads the cached settings.
    /// Getters return field initializers until this has run.
    /// </summary>
    public void InitializeApplication()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait				= false;
        Screen.autorotateToPortraitUpsideDown	= false;

        Screen.autorotateToLandscapeLeft       = true;
        Screen.autorotateToLandscapeRight      = true;

        InitializeTempValue();
    }

    /// <summary>
    /// Each default matches a fresh install. The guild slots are left out because their keys need
    /// the user number; SetPartyNum covers them.
    /// </summary>
    void InitializeTempValue()
    {
        volume_temp                  = PlayerPrefs.GetFloat( "Audio.Volume", 1.0f );
        mute_temp                    = PlayerPrefs.GetInt( "Audio.Mute", 0 ) > 0 ? true : false;
        volumeChannel0_temp          = PlayerPrefs.GetFloat( "Audio.Channel0.Volume", 1.0f );
        volumeChannel1_temp          = PlayerPrefs.GetFloat("Audio.Channel1.Volume", 1.0f );
        volumeChannel2_temp          = PlayerPrefs.GetFloat("Audio.Channel2.Volume", 1.0f );
        volumeChannelFx_temp         = PlayerPrefs.GetFloat("Audio.ChannelFx.Volume", 1.0f );
        muteChannel0_temp            = PlayerPrefs.GetInt( "Audio.Channel0.Mute", 0 ) > 0 ? true : false;
        muteChannel1_temp            = PlayerPrefs.GetInt("Audio.Channel1.Mute", 0) > 0 ? true : false;
        muteChannel2_temp            = PlayerPrefs.GetInt("Audio.Channel2.Mute", 0) > 0 ? true : false;
        muteChannelFx_temp           = PlayerPrefs.GetInt("Audio.ChannelFx.Mute", 0) > 0 ? true : false;
        autoBattle_temp              = PlayerPrefs.GetInt( "Control.AutioBattle", 0 ) > 0 ? true : false;
        autoTag_temp                 = PlayerPrefs.GetInt("Control.AutoTag", 1) > 0 ? true : false;
        autoSupportersSpawn_temp     = PlayerPrefs.GetInt("Control.AutoSupportersSpawn", 0) > 0 ? true : false;
        autoSkill_temp               = PlayerPrefs.GetInt( "Control.AutioSkill", 0 ) > 0 ? true : false;
        maxFPS_temp                  = PlayerPrefs.GetInt("Graphic.MaxFPS", -1);
        cameraMode_temp              = PlayerPrefs.GetInt("Graphic.CameraMode", 1);
        readTerms_temp               = PlayerPrefs.GetInt("readTerms", 0) > 0 ? true : false;
        agreeMarketing_temp          = PlayerPrefs.GetInt("agreeMarketing", 0) > 0 ? true : false;
        sendKakaoPPI_temp            = PlayerPrefs.GetInt("sendKakaoPPI", 0) > 0 ? true : false;
        sendKakaoPPIReward_temp      = PlayerPrefs.GetInt("sendKakaoPPIReward", 0) > 0 ? true : false;

        // Quality has no stored default. With no saved key, a reported screen of at least 1920 by
        // 1080 picks 2, while 1280 by 720 keeps 1. Nothing is written back, so the check repeats
        // each launch until the player sets a quality.
        if (!PlayerPrefs.HasKey("Graphic.qualityLevel"))
        {
            if (GameKernel.Document.GetINT("screen_width") >= 1920 && GameKernel.Document.GetINT("screen_height") >= 1080)
            {
                qualityLevel_temp = 2;
            }
        }
        else
        {
            qualityLevel_temp = PlayerPrefs.GetInt("Graphic.qualityLevel", 1);
        }

        kakaoMessageBlocked_temp		= PlayerPrefs.GetInt( "Option.kakaoMessageBlocked", 0 ) > 0 ? true : false;
		notifyVibrate_temp				= PlayerPrefs.GetInt( "Option.notifyVibrate", 1 ) > 0 ? true : false;
		battleVibrate_temp				= PlayerPrefs.GetInt( "Option.battleVibrate", 1 ) > 0 ? true : false;
		kakaoProfileImageBlocked_temp	= PlayerPrefs.GetInt( "Option.kakaoProfileImageBlocked", 0 ) > 0 ? true : false;

        EnableShadow_temp               = PlayerPrefs.GetInt("Option.EnableShadow", 1) > 0 ? true : false;
		EnableHud_temp                  = PlayerPrefs.GetInt( "Option.EnableHud", 1 ) > 0 ? true : false;
		EnableLocalPush_temp            = PlayerPrefs.GetInt( "Option.EnableLocalPush", 1 ) > 0 ? true : false;
		// 3 is AllOn, the NightOn 1 and DayOn 2 bits together.
		PushAlarmFlags_temp             = (sbyte)PlayerPrefs.GetInt( "Option.PushAlarmFlags", 3 );
		SmsAlarmFlags_temp				= (sbyte)PlayerPrefs.GetInt( "Option.SmsAlarmFlags", 3 );

		runeConvertEffect				= PlayerPrefs.GetInt( "Enable.RuneEffect", 1 ) > 0 ? true : false;
		WaveParty_temp                  = PlayerPrefs.GetInt( "WaveParty", 0);
		TowerParty_temp                 = PlayerPrefs.GetInt( "TowerParty", 0);
	}
}
