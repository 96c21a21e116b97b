/*
 * Shows the level's on-screen readouts: gold, honor and a play-time clock, plus the chatting label
 * and the ways into the pause and chat panels. The Start coroutine waits until the level scene and
 * the player hero are ready and picks which readouts fit the level type. It then raises isStarted,
 * which gates all Update work. Update rewrites the gold, honor and time text only when their
 * whole-number values change. UseTimeOutAlert turns on an optional per-frame coroutine that
 * flashes and recolors the clock and plays a countdown sound while play time is inside a given
 * window.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class UIPanel_Level_Notice : MonoBehaviour
{
	public UINoticeText titleNoticeText;
	public UIAvatarStatus avatarStatus;
	public UINotice_Massacre noticeMassacre;

	public UINoticeText criticalNoticeText;

	public UILabel playTimeLabel;

	public UINoticeText goldNoticeText;
	public UINoticeText honorNoticeText;
	public UINoticeText spawnNoticeText;

	public UIButton_Level_HpPotion hpPotionButton;
	public UILabel chattingLabel;
	public GameObject chatting;

	/// <summary>
	/// Reused to build the clock text each time the shown second changes; capacity 128, maximum
	/// 1024 characters.
	/// </summary>
	private StringBuilder playTimeStringBuilder = new StringBuilder(128, 1024);
	private TweenAlpha timeAlertAlpha;

	/// <summary>
	/// Last shown whole values. Update compares against them so a label is rewritten only when its
	/// value changes.
	/// </summary>
	private int m_iGold;
	private int m_iHonor;

	private int m_iMin;
	private int m_iSec;

	private bool isUsingTimeOutAlert = false;

	public bool isStarted
	{
		get;
		protected set;
	}

	void Awake()
	{
		// Caches the TweenAlpha on the clock label, which the time-out alert coroutine drives.
		// GetComponent returns null if the label has none.
		timeAlertAlpha = playTimeLabel.GetComponent<TweenAlpha> ();
	}

	IEnumerator Start()
	{		
		avatarStatus.gameObject.SetActive(false);
		noticeMassacre.gameObject.SetActive(false);
		
		// Polls once per physics step until the level scene reports done and the player avatar has
		// a playHeroInfo. The lines below and Update read the level and the player's formula, so
		// they must not run earlier.
		while(null == SceneState_Level.instance || SceneState_Level.instance.isDone == false || null == AvatarManager.instance.avatarPlayer || AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo == null)
		{
			yield return new WaitForFixedUpdate();
		}
		
		this.UpdateNoticeTextInfo();
		
		this.isStarted = true;
		
		// The cast applies to playtime before the division, so a play time of 125.7 gives 125,
		// shown as 02:05.
		m_iMin = (int) Level.instance.playtime / 60;
		m_iSec = (int) Level.instance.playtime % 60;
	
		playTimeLabel.text = string.Format("{0:00}:{1:00}",m_iMin, m_iSec);

		this.chattingLabel.text = string.Empty;
		if( RootScript.ContainsKey<UIChatting>() )
		{
			RootScript.Get<UIChatting>().SetLabel( this.chattingLabel );
		}

		EventManager eventManager = GameKernel.Document.GetClass<EventManager>() as EventManager;
		// The chatting object stays hidden until the event history holds EndTutorial.
		if( false == eventManager.HasHistory( "EndTutorial" ) )
		{
			if(null != chatting)
			{
				this.chatting.SetActive( false );
			}
		}
	}

	void Update()
	{
		if (false == this.isStarted)
			return;

		// Gold and honor are truncated to int before comparing, so fractional changes alone do not
		// rewrite the text.
		if( m_iGold != (int)AvatarManager.instance.avatarPlayer.formula.gold )
		{				
			goldNoticeText.text = ((int)AvatarManager.instance.avatarPlayer.formula.gold).ToString();
			m_iGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
		}
		
		if( m_iHonor != (int) AvatarManager.instance.avatarPlayer.formula.honor )
		{			
			honorNoticeText.text = ((int)AvatarManager.instance.avatarPlayer.formula.honor).ToString();
			m_iHonor = (int)AvatarManager.instance.avatarPlayer.formula.honor;
		}
		
		// The clock is updated only while its object is active, and Siege_Dungeon levels
		// deactivate it at Start.
		if( playTimeLabel.gameObject.activeSelf )
		{
			int l_iMin = (int) Level.instance.playtime /60;
			int l_iSec = (int) Level.instance.playtime %60;
			
			if( m_iMin != l_iMin || m_iSec != l_iSec )
			{
				m_iMin = l_iMin;
				m_iSec = l_iSec;

				if (isUsingTimeOutAlert == true) {
					// With the alert enabled, a clock whose truncated play time is zero shows the
					// localized Arena.TimedOut text instead of 00:00.
					if (m_iMin == 0 && m_iSec == 0) {
						playTimeLabel.text = LocaleString.Find("Arena.TimedOut");
					} else {
						playTimeStringBuilder.Length = 0;
						playTimeStringBuilder.AppendFormat("{0:00}:{1:00}", l_iMin, l_iSec);
						playTimeLabel.text = playTimeStringBuilder.ToString ();
					}
				} else {
					playTimeStringBuilder.Length = 0;
					playTimeStringBuilder.AppendFormat("{0:00}:{1:00}", l_iMin, l_iSec);
					playTimeLabel.text = playTimeStringBuilder.ToString ();
				}
			}
		}
	}

	void OnDestroy()
	{
		titleNoticeText = null;
		avatarStatus = null;
		noticeMassacre = null;
		criticalNoticeText = null;
		playTimeLabel = null;
		goldNoticeText = null;
		honorNoticeText = null;
		spawnNoticeText = null;
		hpPotionButton = null;
		chattingLabel = null;
		chatting = null;
		timeAlertAlpha = null;
	}
	
	void OnClickButton_Setting()
	{
		PanelRoot.Show<UIPanel_Level_Pause>();
	}
	
	#region Private Functions

	private void UpdateNoticeTextInfo()
	{
		// Gold and honor readouts are hidden for the level types listed here and shown for every
		// other type.
		if (Level.instance.type == Level.eType.Arena ||
			Level.instance.type == Level.eType.FriendMatch ||
			Level.instance.type == Level.eType.DailyMission ||
			Level.instance.type == Level.eType.GuildTower ||
			Level.instance.type == Level.eType.Tower ||
			Level.instance.type == Level.eType.MonsterArena ||
			Level.instance.type == Level.eType.ArenaNet ||
			Level.instance.type == Level.eType.Siege ||
			Level.instance.type == Level.eType.Siege_Dungeon ||
			Level.instance.type == Level.eType.GuildBattle ||
			Level.instance.type == Level.eType.TotalBattle)
		{
			goldNoticeText.gameObject.SetActive (false);
			honorNoticeText.gameObject.SetActive (false);
		}
		else
		{
			goldNoticeText.gameObject.SetActive (true);
			honorNoticeText.gameObject.SetActive (true);
		}
		
		if (Level.instance.type == Level.eType.Siege_Dungeon)
		{
			playTimeLabel.gameObject.SetActive(false);
		}
	}
	
	private void StartHpPotionCoolTime()
	{
		hpPotionButton.StartCoolTime();
	}
	
	#endregion
	public void UseTimeOutAlert( float i_fSectionMinTime, float i_fSectionMaxTime, Color i_AlertColor, Color i_TimeOutColor )
	{
		this.isUsingTimeOutAlert = true;

		// Bounds are accepted in either order, so UseTimeOutAlert(30, 10, ...) becomes the window
		// 10 to 30.
		if (i_fSectionMinTime > i_fSectionMaxTime)
		{
			Utils.Swap( ref i_fSectionMinTime, ref i_fSectionMaxTime );
		}
		StartCoroutine( Coroutine_UseTimeOut( i_fSectionMinTime, i_fSectionMaxTime, i_AlertColor, i_TimeOutColor) );
	}
	
	IEnumerator Coroutine_UseTimeOut( float i_fSectionMinTime, float i_fSectionMaxTime, Color i_AlertColor, Color i_TimeOutColor )
	{	
		// Values from the previous frame let the loop react only to changes: entering or leaving
		// the window, and ticking to a new second.
		bool prevUseAlert = false;
		bool currentUseAlert = false;
		
		int currentMin = 0;
		int currentSec = 0;
		
		int prevMin = 0;
		int prevSec = 0;
		
		while( this.isUsingTimeOutAlert == true )
		{
			currentMin = (int)Level.instance.playtime / 60;
			currentSec = (int)Level.instance.playtime % 60;
			
			// The window is inclusive at both ends and is compared against the untruncated play
			// time.
			if ( i_fSectionMinTime <= Level.instance.playtime && i_fSectionMaxTime >= Level.instance.playtime)
			{
				currentUseAlert = true;
			}
			else 
			{
				currentUseAlert = false;
			}
			
			if ( true == currentUseAlert )
			{
				//! DoubleCheck.. 변경사항이 생긴 경우만 카운트 다운 사운드 실행
				if( currentMin != prevMin || currentSec != prevSec )
				{
					// prevMin and prevSec update every frame, so the sound fires once per new
					// whole second inside the window.
					AudioManager.instance.PlayOneShot(2, "countdown", true);
				}	
			}
			
			if ( prevUseAlert != currentUseAlert )
			{
				// On entering the window, the clock starts flashing in the alert color. On leaving
				// it, the flash stops, alpha is reset to 1 so the label is not left half faded,
				// and the time-out color is applied.
				if ( currentUseAlert == true )
				{
					timeAlertAlpha.enabled = true;
					timeAlertAlpha.Play( true );
					
					if (playTimeLabel.gameObject.activeSelf == true)
					{
						playTimeLabel.color = i_AlertColor;
					}
				}
				else
				{
					timeAlertAlpha.enabled = false;

					if (playTimeLabel.gameObject.activeSelf == true)
					{
						playTimeLabel.alpha = 1f;
						playTimeLabel.color = i_TimeOutColor;
					}
				}
			}
			
			prevUseAlert = currentUseAlert;
			prevMin = currentMin;
			prevSec = currentSec;
			// Runs once per frame until isUsingTimeOutAlert is cleared.
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	public void OnClick_Chatting()
	{
		// Taps are ignored whenever UITouchBlocker.TryLock refuses a 0.4-second lock.
		if ( false == UITouchBlocker.TryLock(0.4f) )
			return;

		// Raid levels open the chat on the raid group; other levels keep the current group.
		if ( Level.instance is Level_NetworkPlay_Raid )
		{
			ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Raid;
		}

		PanelRoot.Show<UIPanel_Chatting>();
	}
}
