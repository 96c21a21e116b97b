/*
 * Shows a friend hero that can be called into a level once. The playHeroInfo setter draws the hero
 * and sets isStarted. OnClick spawns the friend as a party avatar in front of the player, casts
 * its tag skill and starts Coroutine_CallFriend, which sets isCallFriend so later clicks are
 * refused. The coroutine runs a life-time overlay and HP bar until the player's friendTime passes
 * or the friend dies. It then removes a surviving friend with a return effect, fades the button
 * and deactivates it. AvatarManager.instance.avatarFriend is the shared slot that the click fills,
 * the coroutine reads every frame and the coroutine clears at its end.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Friend : MonoBehaviour
{
	//-------------------------------------------------------------------------
	// Public Variables
	//-------------------------------------------------------------------------

	public UIPanel_Level_Player			playerPanel;
	public UITextureFromAssetBundle		backgroundTexture;
	public UITextureFromAssetBundle		heroTexture;
	public UISprite						heroTypeSprite;
	public UISprite						heroJobSprite;
	public UISprite						lifeTimeSprite;
	public UINoticeText					commentNoticeText;
	public UISlider						hpProgressBar;
	public UILabel						levelLabel;
	public UILabel						upgradeLevelLabel;

	//-------------------------------------------------------------------------
	// Protected Variables
	//-------------------------------------------------------------------------

	protected Play_Hero_Info			m_playHeroInfo;

	//-------------------------------------------------------------------------
	// Properties
	//-------------------------------------------------------------------------

	public bool isStarted	{ get; private set; }
	/// <summary>
	/// Set when the call begins and never cleared in this class, so each button instance calls its
	/// friend at most once.
	/// </summary>
	public bool isCallFriend{ get; private set; }
	//-------------------------------------------------------------------------
	public Play_Hero_Info playHeroInfo
	{
		get { return m_playHeroInfo; }
		set
		{
			// The value must be non-null with its record loaded, because every line below
			// dereferences it.
			m_playHeroInfo = value;
			
			// initialize hero status => level
			heroTexture.spriteName		= m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			heroTypeSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			heroJobSprite.spriteName    = m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;
			lifeTimeSprite.spriteName   = m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			lifeTimeSprite.fillAmount   = 0.0f;
			lifeTimeSprite.enabled      = false;
			// The bar starts full; while the friend is out, the coroutine replaces it with the
			// friend's hpRate.
			hpProgressBar.sliderValue	= 1.0f;

			// Same cap as the deck slot: for example, 60 + 10 = 70, so level 70 reads "Lv.MAX".
			var LvMax = m_playHeroInfo.recordHeroInfo.LvMax + m_playHeroInfo.transcendLevelMax;

			if( m_playHeroInfo.transcendStep != eTRANSCEND_STEP.NONE )
				levelLabel.color	= Player_Info.color_pupple;
			else
				levelLabel.color	= Player_Info.color_yellow;

			if (LvMax != m_playHeroInfo.level)
				levelLabel.text		= "Lv."+ m_playHeroInfo.level.ToString();
			else
				levelLabel.text		= "Lv.MAX";

			if( m_playHeroInfo.upgradeLevel != 0 )
				upgradeLevelLabel.text	= "[00FF95]+" + m_playHeroInfo.upgradeLevel.ToString() + "[-]"; //@ 성장 레벨 문자열 표시
			else
				upgradeLevelLabel.text	= string.Empty;

			// isStarted becomes true only here, after every widget has been filled.
			isStarted			= true;
		}
	}
	//-------------------------------------------------------------------------
	public string comment
	{
		set
		{
			// The same string serves as the locale key for the text and as the sound name passed
			// to AudioManager.
			commentNoticeText.text = LocaleString.Find(value);
			AudioManager.instance.Play(AudioManager.eTYPE.EFFECT, value);
		}
	}
	//-------------------------------------------------------------------------
	// Unity Events
	//-------------------------------------------------------------------------

	private void OnClick()
	{
		if (isCallFriend)
			return;

		if (Level.instance.state != Level.eState.InLevel)
			return;

		// The friend is built from this button's hero as a party member under the level object
		// root. If creation fails, the click does nothing and isCallFriend stays false, so the
		// call can be tried again.
		AvatarManager.instance.avatarFriend	= AvatarManager.instance.CreateArenaUnit(m_playHeroInfo, Avatar.eGroup.Party, new AvatarController_Friend(), Level.instance.levelObjectRoot.transform, true);
		if (null == AvatarManager.instance.avatarFriend)
			return;

		// Places the friend one unit in front of the player, facing the same way.
		AvatarManager.instance.avatarFriend.transform.position	= AvatarManager.instance.avatarPlayer.transform.position + AvatarManager.instance.avatarPlayer.transform.forward;
		AvatarManager.instance.avatarFriend.transform.rotation	= AvatarManager.instance.avatarPlayer.transform.rotation;

		AvatarManager.instance.avatarFriend.CastSkill(Avatar.eSkillSlot.TagSkill);

		// Only annihilation and daily mission levels give the friend a component that follows the
		// player.
		if (Level.instance is Level_Annihilation || Level.instance is Level_DailyMission)
			AvatarManager.instance.avatarFriend.gameObject.AddComponent<AvatarFollowPlayerComponent>();

		// display friend call comment
		SceneState_Level.instance.commentManagerLevel.OnCallFriend();

		// isCallFriend is set before the coroutine's first yield, so a second click, even in the
		// same frame, is refused.
		StartCoroutine(Coroutine_CallFriend());
	}
	//-------------------------------------------------------------------------
	private void OnDestroy()
	{
		playerPanel			= null;
		backgroundTexture	= null;
		heroTexture			= null;
		heroTypeSprite		= null;
		heroJobSprite		= null;
		lifeTimeSprite		= null;
		commentNoticeText	= null;
		hpProgressBar		= null;
		levelLabel			= null;
		upgradeLevelLabel   = null;

		m_playHeroInfo		= null;
	}
	//-------------------------------------------------------------------------
	private IEnumerator Coroutine_CallFriend()
	{
		isCallFriend	= true;

		// The duration is read once from the player's current status when the call starts.
		var	lifeTime		= AvatarManager.instance.avatarPlayer.formula.currentStatus.friendTime;
		lifeTimeSprite.enabled = true;
		float	fTotalTime	= 0.0f;
		while (true)
		{
			// The loop ends once elapsed time exceeds lifeTime or the friend dies. The fill is
			// elapsed over lifeTime: 3 into 10 shows 0.3.
			if (fTotalTime > lifeTime)
				break;

			if( AvatarManager.instance.avatarFriend.formula.isDead )
				break;

			lifeTimeSprite.fillAmount				= fTotalTime / lifeTime;
			fTotalTime								+= Time.deltaTime;
			hpProgressBar.sliderValue				= AvatarManager.instance.avatarFriend.formula.currentStatus.hpRate;

			yield return new WaitForEndOfFrame();
		}
		// The fill is forced to 1 on exit, whether time ran out or the friend died.
		lifeTimeSprite.fillAmount					= 1.0f;

		// reset arena friend
		if (false == AvatarManager.instance.avatarFriend.formula.isDead)
		{
			// display return comment
			SceneState_Level.instance.commentManagerLevel.OnLeaveFriend();

			// Only a friend still alive gets the leave comment, the return effect at its position
			// and removal; a dead friend is not destroyed here.
			ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Return_Fx01", null, AvatarManager.instance.avatarFriend.transform.position);
			AvatarManager.instance.DestroyAvatar(AvatarManager.instance.avatarFriend.gameObject);
		}

		// Background, portrait and overlay share one alpha: 1 minus each factor from
		// Loops.LinearFactor(1.0f, 1.0f).
		foreach (var factor in Loops.LinearFactor(1.0f, 1.0f))
		{
			backgroundTexture.alpha			= 1.0f - factor;
			heroTexture.alpha				= 1.0f - factor;
			lifeTimeSprite.alpha            = 1.0f - factor;
			
			yield return new WaitForEndOfFrame();
		}
		// The shared slot is cleared only after the fade, so it still holds the friend during the
		// fade.
		AvatarManager.instance.avatarFriend		= null;

		// The button hides itself once the call is over.
		gameObject.SetActive(false);
	}
}
