/*
 * Shows the level-clear result window. Outside code fills in the public values and lists, sets the
 * Open flags and calls UpdateClearResult to write the texts, reward cards and hero entries. Start
 * then runs Coroutine_LevelClearInfo, which fades each part in on fixed delays. Two more
 * coroutines run beside it: one fills the experience bar across any levels gained, and one reveals
 * the hero entries. At the end the buttons, or auto play after two seconds, set StartLevel_Info's
 * stage index and auto-start flag and leave through a fade to Character_select.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Level/LevelClearResultPanel_43", "Anchor_TopRight")]
public class UIPanel_Level_ClearResult_43 : MonoBehaviour
{
	// Inspector assigned
	public GameObject window;
	public GameObject buttons;
	public GameObject heroInfo_panel; // TweenAlpha/Scale;
	public UILabel label_title;
	public UILabel label_playTime;
	public UILabel label_playTime_Value;
	public UISprite sprite_playTime;
	public UILabel label_LevelnName;
	public UILabel label_Progress;
	public UISprite sprite_Progress_Background;
	public UISprite sprite_Progress_Foreground;
	public UISlider Progress_Level;
	public UILabel label_maxCombo;
	public UILabel label_maxCombo_Value;
	public UILabel label_GetHeroExp;
	public UILabel label_GetHeroExp_Value;
	public UILabel label_Reward;
	public UISprite sprite_Reward;
	public UISprite graySprite;	
	public GameObject FxTrans;
	public GameObject LevelUp_UIFxPrefab;

	// etc
	public bool OpenRuneSlot
	{
		// Write-only. Coroutine_LevelClearInfo reads the flag only when it reaches the unlock
		// panels, so it must be set before then for the panel to show.
		set
		{
			this.blockOpenRuneSlot = value;
		}
	}
	/// <summary>
	/// Like the other Open setters, this only stores a block flag; when it is set, the intro adds
	/// an extra 0.2 s delay before this panel.
	/// </summary>
	public bool OpenAutoSkill
	{
		set
		{
			this.blockOpenAutoSkill = value;
		}
	}
	public bool OpenArena
	{
		set
		{
			this.blockOpenArena = value;
		}
	}
	public bool OpenWave
	{
		set
		{
			this.blockOpenWave = value;
		}
	}
	public bool OpenTower
	{
		set
		{
			this.blockOpenTower = value;
		}
	}
	public bool OpenPikun
	{
		set
		{
			this.blockOpenPikun = value;
		}
	}
	public bool OpenTotalBattle
	{
		set
		{
			this.blockOpenTotalBattle = value;
		}
	}
	/// <summary>
	/// Must be assigned before UpdateClearResult, which reads its Length without a null check.
	/// Coroutine_HeroLevelUpEvent, by contrast, treats null as nothing to reveal.
	/// </summary>
	public levelup_character_info[] LvUpHeroInfoList
	{
		set
		{
			this.lvUpHeroInfoList = value;
		}
	}

	/// <summary>
	/// Held in seconds: UpdateClearResult splits it into whole minutes by dividing by 60 and into
	/// the remaining seconds with % 60.
	/// </summary>
	private float _playTime;
	public float playTime
	{
		get
		{
			return this._playTime;
		}
		set
		{
			this._playTime = value;
		}
	}

	private int _takeHeroExp;
	public int takeHeroExp
	{
		get
		{
			return this._takeHeroExp;
		}
		set
		{
			this._takeHeroExp = value;
		}
	}

	private int _maxComboCount;
	public int maxComboCount
	{
		get
		{
			return this._maxComboCount;
		}
		set
		{
			this._maxComboCount = value;
		}
	}

	/// <summary>
	/// Shown on the gold card and added to the gold quest total, except in an AttributeDungeon
	/// level, where no gold card is filled.
	/// </summary>
	private int _takeGold;
	public int takeGold
	{
		get
		{
			return this._takeGold;
		}
		set
		{
			this._takeGold = value;
		}
	}

	/// <summary>
	/// When true, the intro hides the direct-start, retry and next-mission buttons and the decos.
	/// </summary>
	private bool _towerMode;
	public bool towerMode
	{
		get
		{
			return this._towerMode;
		}
		set
		{
			this._towerMode = value;
		}
	}

	/// <summary>
	/// Indexes 0 to 2 are used directly by ResetInfo and the intro animation, so the list needs at
	/// least three cards. UpdateClearResult fills it from index 0 with one card per reward and then
	/// the gold card, so the reward count plus one must fit in the list.
	/// </summary>
	public List<UIRewardCardItem_Result> m_RewardCardResultList	= new List<UIRewardCardItem_Result>();
	/// <summary>
	/// One entry per leveled hero, filled in order. Info items past the end of this list are
	/// skipped both when they are assigned and when they are revealed.
	/// </summary>
	public List<UIClearResult_Hero>		 m_ClearResultHeroList	= new List<UIClearResult_Hero>();
	private bool						 blockOpenRuneSlot;
	private bool						 blockOpenAutoSkill;
	private bool						 blockOpenArena;
	private bool						 blockOpenWave;
	private bool						 blockOpenTower;
	private bool						 blockOpenPikun;
	private bool						 blockOpenTotalBattle;
	private levelup_character_info[]	 lvUpHeroInfoList;

	//New content open show
	public GameObject panel_openRuneSlot;		// 1. Rune
	public GameObject panel_OpenAutoSkill;		// 2. Auto skill
	public GameObject panel_OpenArena;			// 3. Arena
	public GameObject panel_OpenWave;			// 4. Wave
	public GameObject panel_OpenTower;			// 5. Tower
	public GameObject panel_OpenPikun;			// 6. Pikun
	public GameObject panel_OpenMonsterArena;	// 7. Monster Arena
	public GameObject panel_OpenTotalBattle;	// 8. Total Battle

	[SerializeField] private GameObject		buttonDirectStart;
	[SerializeField] private GameObject		buttonRetry;
	[SerializeField] private GameObject		buttonNextMission;
	[SerializeField] private GameObject		front_deco;
	[SerializeField] private GameObject		decos;

	/// <summary>
	/// Checked at the very end of the intro, which then shows the new-record slide carrying
	/// RankPoint.
	/// </summary>
	public bool	IsNewRecord;
	public int	RankPoint;
	/// <summary>
	/// Each button has its own flag, so a repeated click on the same button is ignored after the
	/// first.
	/// </summary>
	bool		blockButtonExit			= false;
	bool		blockButtonNext			= false;
	bool		blockButtonReStart		= false;
	bool		blockButtonDirectStart	= false;
	
	private void Awake()
	{
		// Registering in Awake means PanelRoot knows this instance before Start begins the intro.
		PanelRoot.Register<UIPanel_Level_ClearResult_43>(this);
	}

	// Use this for initialization
	private void Start()
	{
		// UpdateClearResult must already have run, because the coroutine decides which reward
		// cards to animate from whether they are active.
		StartCoroutine(Coroutine_LevelClearInfo());
	}
	
	/// <summary>
	/// Drops the Inspector object references, the hero info array and both lists once the panel is
	/// destroyed.
	/// </summary>
	private void OnDestroy()
	{
		this.window = null;
		this.buttons = null;
		this.heroInfo_panel = null;
		this.label_title = null;
		this.label_playTime = null;
		this.label_playTime_Value = null;
		this.sprite_playTime = null;
		this.label_LevelnName = null;
		this.label_Progress = null;
		this.sprite_Progress_Background = null;
		this.sprite_Progress_Foreground = null;
		this.Progress_Level = null;
		this.label_maxCombo = null;
		this.label_maxCombo_Value = null;
		this.label_GetHeroExp = null;
		this.label_GetHeroExp_Value = null;
		this.label_Reward = null;
		this.sprite_Reward = null;
		this.graySprite	= null;
		this.FxTrans = null;
		this.LevelUp_UIFxPrefab = null;
		this.lvUpHeroInfoList = null;

		this.panel_openRuneSlot	= null;
		this.panel_OpenAutoSkill = null;
		this.panel_OpenArena = null;
		this.panel_OpenWave	= null;
		this.panel_OpenTower = null;
		this.panel_OpenPikun = null;
		this.panel_OpenMonsterArena	= null;
		this.panel_OpenTotalBattle = null;
		
		this.m_RewardCardResultList = null;
		this.m_ClearResultHeroList = null;

		this.buttonDirectStart	= null;
		this.buttonRetry	= null;
		this.buttonNextMission	= null;
		this.front_deco	= null;
		this.decos	= null;
	}

	IEnumerator Coroutine_LevelClearInfo()
	{
		// Stage buttons stay hidden in tower mode and until the "EndTutorial" event is in the
		// history. Later steps may still move these buttons or hide them again.
		if(this.towerMode || !GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial"))
		{
			NGUITools.SetActive(this.buttonDirectStart, false);
			NGUITools.SetActive(this.buttonRetry, false);
			NGUITools.SetActive(this.buttonNextMission, false);
			NGUITools.SetActive(this.decos, false);
		}
		// Looks up the stage one index past the recorded one across all groups; a null result
		// means there is no next stage to offer.
		StageManager.Stage FinedNextStage	= StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index + 1);
		if(FinedNextStage == null || Level.instance.type == Level.eType.AttributeDungeon)	//特設ダンジョンの場合
		{
			// With no next mission, direct-start takes retry's position and retry takes
			// next-mission's, so the remaining buttons close the gap left by the hidden one.
			this.buttonDirectStart.transform.localPosition		= this.buttonRetry.transform.localPosition;
			this.buttonRetry.transform.localPosition			= this.buttonNextMission.transform.localPosition;
			NGUITools.SetActive(buttonNextMission, false);
			NGUITools.SetActive(front_deco, false);
		}
		// A first clear hides the same set of buttons as tower mode, whatever the earlier checks
		// decided.
		if(StageManager.instance.IsFirstClear())
		{
			NGUITools.SetActive(this.buttonDirectStart, false);
			NGUITools.SetActive(this.buttonRetry, false);
			NGUITools.SetActive(this.buttonNextMission, false);
			NGUITools.SetActive(this.decos, false);
		}

		this.graySprite.alpha = 0;
		SceneState_Level.instance.mainCameraController.CustomInterpolationView(3);	//ClearResultカメラ

		// The window slides in alone for 0.5 s. After that, each group fades in 0.15 s after the
		// previous one (the play-time group waits 0.3 s).
		this.window.GetComponent<TweenPosition>().Reset();
		this.window.GetComponent<TweenPosition>().Play(true);
		yield return new WaitForSeconds(0.5f);
		this.label_title.gameObject.GetComponent<TweenPosition>().Reset();
		this.label_title.gameObject.GetComponent<TweenPosition>().Play(true);
		this.label_title.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_title.gameObject.GetComponent<TweenAlpha>().Play(true);
		yield return new WaitForSeconds(0.3f);
		this.label_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_playTime.gameObject.GetComponent<TweenAlpha>().Play(true);
		this.label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Play(true);
		yield return new WaitForSeconds(0.15f);
		this.sprite_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
		this.sprite_playTime.gameObject.GetComponent<TweenAlpha>().Play(true);
		yield return new WaitForSeconds(0.15f);
		this.label_LevelnName.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_LevelnName.gameObject.GetComponent<TweenAlpha>().Play(true);
		yield return new WaitForSeconds(0.15f);
		this.label_Progress.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_Progress.gameObject.GetComponent<TweenAlpha>().Play(true);
		this.sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Reset();
		this.sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Play(true);
		this.sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Reset();
		this.sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Play(true);
		// Started together with the progress bar's fade, so the experience animation runs while
		// the later rows keep fading in.
		StartLevelUpEvent();
		yield return new WaitForSeconds(0.15f);
		this.label_maxCombo.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_maxCombo.gameObject.GetComponent<TweenAlpha>().Play(true);
		this.label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Play(true);
		yield return new WaitForSeconds(0.15f);
		this.label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Play(true);
		this.label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Play(true);
		yield return new WaitForSeconds(0.15f);
		this.heroInfo_panel.GetComponent<TweenAlpha>().Reset();
		this.heroInfo_panel.GetComponent<TweenAlpha>().Play(true);
		// It is started rather than yielded on, so the reward cards keep their own timing while
		// the heroes appear.
		StartCoroutine(Coroutine_HeroLevelUpEvent());	//１つずつ複数のHeroのレベルアップを待つOK
		yield return new WaitForSeconds(0.15f);
		this.sprite_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
		this.sprite_Reward.gameObject.GetComponent<TweenAlpha>().Play(true);
		yield return new WaitForSeconds(0.15f);
		this.label_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
		this.label_Reward.gameObject.GetComponent<TweenAlpha>().Play(true);
		// Each active card waits 0.15 s, then fades in over 0.3 s while rising 12 units, from y 60
		// to y 72, at its own x (149, -61 or -270). Inactive cards are skipped with no delay.
		if(this.m_RewardCardResultList[0].gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0.15f);
			this.m_RewardCardResultList[0].GetComponent<TweenAlpha>().Reset();
			this.m_RewardCardResultList[0].GetComponent<TweenAlpha>().duration	= 0.3f;
			this.m_RewardCardResultList[0].GetComponent<TweenAlpha>().Play(true);
			this.m_RewardCardResultList[0].GetComponent<TweenPosition>().position = new Vector3(149, 60, -3);
			TweenPosition.Begin(this.m_RewardCardResultList[0].gameObject, 0.3f, new Vector3(149, 72, -3));
		}
		if(this.m_RewardCardResultList[1].gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0.15f);
			this.m_RewardCardResultList[1].GetComponent<TweenAlpha>().Reset();
			this.m_RewardCardResultList[1].GetComponent<TweenAlpha>().duration	= 0.3f;
			this.m_RewardCardResultList[1].GetComponent<TweenAlpha>().Play(true);
			this.m_RewardCardResultList[1].GetComponent<TweenPosition>().position = new Vector3(-61, 60, -3);
			TweenPosition.Begin(this.m_RewardCardResultList[1].gameObject, 0.3f, new Vector3(-61, 72, -3));
		}
		if(this.m_RewardCardResultList[2].gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0.15f);
			this.m_RewardCardResultList[2].GetComponent<TweenAlpha>().Reset();
			this.m_RewardCardResultList[2].GetComponent<TweenAlpha>().duration = 0.3f;
			this.m_RewardCardResultList[2].GetComponent<TweenAlpha>().Play(true);
			this.m_RewardCardResultList[2].GetComponent<TweenPosition>().position = new Vector3(-270, 60, -3);
			TweenPosition.Begin(this.m_RewardCardResultList[2].gameObject, 0.3f, new Vector3(-270, 72, -3));
		}

		# region New
		// Unlock panels follow in order. The rune panel appears right after this wait, and each
		// further flagged panel waits 0.2 s more, so with three flags set the last one appears 0.4
		// s after the first.
		yield return new WaitForSeconds(0.15f);

		//1. Rune
		if (blockOpenRuneSlot)
		{
			this.panel_openRuneSlot.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//2. AutoSkill
		if (blockOpenAutoSkill)
		{
			yield return new WaitForSeconds(0.2f);
			this.panel_OpenAutoSkill.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//3. Arena
		if (blockOpenArena)
		{
			yield return new WaitForSeconds(0.2f);
			this.panel_OpenArena.GetComponent<UIShowHidePanelAlphaScale>().Show();

			//3.1 MonsterArena
			if (ConsoleValue.Find("MonsterArenaOpen") == 1)
			{
				yield return new WaitForSeconds(0.2f);
				this.panel_OpenMonsterArena.GetComponent<UIShowHidePanelAlphaScale>().Show();
			}
		}

		//4. Wave
		if (blockOpenWave)
		{
			yield return new WaitForSeconds(0.2f);
			this.panel_OpenWave.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//5. Tower
		if (blockOpenTower)
		{
			yield return new WaitForSeconds(0.2f);
			this.panel_OpenTower.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//6. Pikun
		if (blockOpenPikun && ConsoleValue.Find("Mode.PiKun.Open") == 1)
		{
			yield return new WaitForSeconds(0.2f);
			this.panel_OpenPikun.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//7. TotalBattle
		if (blockOpenTotalBattle)
		{
			yield return new WaitForSeconds(0.2f);
			this.panel_OpenTotalBattle.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}
		# endregion

		// The buttons fade in only after every panel above has shown, so they cannot be pressed
		// while their panel alpha is still 0 from ResetInfo.
		this.buttons.GetComponent<TweenAlpha>().Reset();
		this.buttons.GetComponent<TweenAlpha>().Play(true);

		if(GameOption.enableAutoGame)
		{
			// Started by name so that OnAutoRelese and OnClick_Button_DirectStart can cancel it
			// with StopCoroutine("Coroutine_AutoExit"), which only stops coroutines started with
			// the string overload.
			StartCoroutine("Coroutine_AutoExit");
		}

		if(IsNewRecord)
		{
			PanelRoot.Show<UIPanel_Message_NewRecord_Slide>().RankPoint	= RankPoint;
		}
	}

	IEnumerator	Coroutine_AutoExit()
	{
		yield return new WaitForSeconds(2f);
		// Auto play replays the recorded stage. The auto-game flag is checked again because a
		// button may have turned auto play off during the two-second wait.
		StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
		if(GameOption.enableAutoGame)
		{
			StartCoroutine("Coroutine_LevelClear_Exit");
		}
	}
	
	/// <summary>
	/// preUserLV is the level before this run and Lv is the level now. The required experience for
	/// the current level comes back through the out parameter and becomes the bar's full value.
	/// </summary>
	void StartLevelUpEvent()
	{
		int Cur_RequireMax = 0;
		Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out Cur_RequireMax);

		StartCoroutine(Coroutine_LevelUpEvent((int)StartLevel_Info.preUserLV, (int)Player_Info.instance.Lv, (int)Player_Info.instance.Exp, Cur_RequireMax));
	}

	IEnumerator Coroutine_LevelUpEvent(int i_preLv, int i_curLv, int i_curExp, int i_curExpMax)
	{
		#region Relative
		// A case where preLv is greater than curLv matches neither branch, and the bar is left as
		// UpdateClearResult set it.
		float fpercent = 0;
		float fCur = 0;
		float time = 1f;
		if(i_preLv < i_curLv)
		{
			//_LevelUp
			float devid = i_curLv - i_preLv;
			devid += 1;
			time = time / devid;

			int prelv = i_preLv;
			while(prelv < i_curLv)
			{
				this.label_LevelnName.text = "[ffff00]Lv." + prelv + "[-] " + Player_Info.instance.NicName;
				// Each factor yielded by FixedLoops.SinFactor becomes the slider value for one
				// fixed-update step. The label shows it with three decimals, for example 0.425 as
				// "42.500%".
				foreach(float factor in FixedLoops.SinFactor(time, 1))
				{
					this.Progress_Level.sliderValue = factor;
					fpercent = this.Progress_Level.sliderValue * 100;
					this.label_Progress.text = string.Format("{0:F3}%", fpercent);
					yield return new WaitForFixedUpdate();
				}

				prelv += 1;
				if(i_preLv < prelv)
				{
					// After each finished level the bar restarts from empty before the next
					// level's segment.
					this.Progress_Level.sliderValue = 0;
				}
			}
			this.label_LevelnName.text = "[ffff00]Lv."+ prelv + "[-] " + Player_Info.instance.NicName;
			yield return new WaitForFixedUpdate();

			// Reaching the maximum level leaves the bar full with the max-level text, plays the
			// sound, parents the effect under FxTrans and ends here, with no partial fill.
			if(prelv == Player_Info.instance.LvMax)
			{
				this.Progress_Level.sliderValue = 1;
				this.label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
				AudioManager.instance.PlayOneShot(AudioManager.eType.SOUND_SE, "enchant_success_normal", true);
				GameObject fxlv = Instantiate(this.LevelUp_UIFxPrefab, this.FxTrans.transform.position, Quaternion.identity) as GameObject; 
				fxlv.transform.parent = this.FxTrans.transform;
				yield break;
			}
			else
			{
				// A required maximum of 0 counts as a full bar. A value of -1 leaves fCur at 0, so
				// the bar stays empty. Otherwise, for example, exp 300 of 1200 gives fCur 0.25 and
				// the bar ends at "25.000%".
				if(i_curExpMax == 0)
				{
					fCur = 1;
					fpercent = 100;
				}
				else if(i_curExpMax != -1)
				{
					fCur = (float)i_curExp / (float)i_curExpMax;
					fpercent = (int)(fCur * 100);
				}
				
				foreach(float factor in FixedLoops.SinFactor(time, 1))
				{
					this.Progress_Level.sliderValue = factor * fCur;
					fpercent = factor * fCur * 100; 
					this.label_Progress.text = string.Format("{0:F3}%", fpercent);
					yield return new WaitForFixedUpdate();
				}
				// The sound and level-up effect play only when at least one level was gained,
				// after the partial fill ends.
				AudioManager.instance.PlayOneShot(AudioManager.eType.SOUND_SE, "enchant_success_normal", true);
				GameObject fx = Instantiate(this.LevelUp_UIFxPrefab, this.FxTrans.transform.position, Quaternion.identity) as GameObject; 
				fx.transform.parent = this.FxTrans.transform;
			}
		}
		else if(i_preLv == i_curLv)
		{
			#region Same Level
			//Sametime 
			if(i_curLv == Player_Info.instance.LvMax)
			{
				this.Progress_Level.sliderValue = 1;
				this.label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
				yield break;
			}
			else
			{
				if(i_curExpMax == 0)
				{
					fCur = 1;
					fpercent = 100;
				}
				else if(i_curExpMax != -1)
				{
					fCur = (float)i_curExp / (float)i_curExpMax;
					fpercent = (int)(fCur * 100);
				}
				
				foreach(float factor in FixedLoops.SinFactor(time, 1))
				{
					this.Progress_Level.sliderValue = factor * fCur;
					fpercent = factor * fCur * 100; 
					this.label_Progress.text = string.Format("{0:F3}%", fpercent);
					yield return new WaitForFixedUpdate();
				}
			}
			#endregion
		}
		#endregion
		yield break;
	}

	IEnumerator	Coroutine_HeroLevelUpEvent()
	{
		#region Relative
		// A null list means no hero entries are revealed.
		if(this.lvUpHeroInfoList == null)//바뀌는게 없다
		{
			yield break;
		}
		// Reveals hero entries 0.1 s apart, one per info item, up to the number of entries in
		// m_ClearResultHeroList.
		for(int h = 0; h < this.lvUpHeroInfoList.Length; h++)
		{
			if(h < this.m_ClearResultHeroList.Count)
			{
				this.m_ClearResultHeroList[h].gameObject.SetActive(true);
				yield return new WaitForSeconds(0.1f);
			}
		}
		#endregion
		yield break;
	}
	
	/// <summary>
	/// Sets every animated part to alpha 0 so the intro's tweens fade each one in from nothing. The
	/// buttons panel stays invisible until the intro's last step.
	/// </summary>
	void ResetInfo()
	{
		this.label_title.alpha					= 0f;
		this.label_playTime.alpha				= 0f;
		this.label_playTime_Value.alpha			= 0f;
		this.sprite_playTime.alpha				= 0f;
		this.label_LevelnName.alpha				= 0f;
		this.label_Progress.alpha				= 0f;
		this.sprite_Progress_Background.alpha	= 0f;
		this.sprite_Progress_Foreground.alpha	= 0f;
		this.label_maxCombo.alpha				= 0f;
		this.label_maxCombo_Value.alpha			= 0f;
		this.label_GetHeroExp.alpha				= 0f;
		this.label_GetHeroExp_Value.alpha		= 0f;
		this.label_Reward.alpha					= 0f;
		this.sprite_Reward.alpha				= 0f;
		this.m_RewardCardResultList[0].GetComponent<UIPanel>().alpha	= 0f;
		this.m_RewardCardResultList[1].GetComponent<UIPanel>().alpha	= 0f;
		this.m_RewardCardResultList[2].GetComponent<UIPanel>().alpha	= 0f;

		this.buttons.GetComponent<UIPanel>().alpha	= 0f;
	}

	/// <summary>
	/// Must run before Start's intro and after the fields, Open flags and LvUpHeroInfoList are set.
	/// All three reward cards are turned off first, then only the ones that get content are turned
	/// back on.
	/// </summary>
	public void UpdateClearResult()
	{
		ResetInfo();
		this.m_RewardCardResultList[0].gameObject.SetActive(false);
		this.m_RewardCardResultList[1].gameObject.SetActive(false);
		this.m_RewardCardResultList[2].gameObject.SetActive(false);

		// For example, 135.7 s gives 2 minutes and 15 seconds, shown with both units. Under 60 s
		// only the seconds are shown.
		int iplayTime_min	= (int)(this.playTime / 60);
		int iplayTime_sec	= (int)(this.playTime % 60);

		if(iplayTime_min == 0)
		{
			this.label_playTime_Value.text = iplayTime_sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
		}
		else
		{
			this.label_playTime_Value.text = iplayTime_min.ToString()   + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " +
											 iplayTime_sec.ToString()	+ LocaleString.Find("Level.Window.LevelClearResult.Second");
		}
		this.label_maxCombo_Value.text		= this.maxComboCount.ToString()	+ " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp");
	
		this.label_GetHeroExp_Value.text	= this.takeHeroExp.ToString()	+ " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp");
		this.label_LevelnName.text			= "[ffff00]Lv."	+ Player_Info.instance.Lv + "[-] "	+ Player_Info.instance.NicName;
		
		#region Exp_Progress
		// Sets the bar at once to current exp over required exp, for example 300/1200 gives 0.25
		// and "25.000%". Coroutine_LevelUpEvent later animates it again.
		int Cur_RequireMax = 0;
		Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out Cur_RequireMax);
		
		float Progressmax = Cur_RequireMax;
		float ProgressValue = Player_Info.instance.Exp;
		
		this.Progress_Level.sliderValue	= ProgressValue / Progressmax;
		float percent = ( (float)ProgressValue / (float)Progressmax) * 100;
		
		this.label_Progress.text = string.Format( "{0:F3}%", percent); 
		#endregion

		#region Reward_Info
		// Each reward takes the next card in order. A Hero reward calls the hero quest update once
		// per reward, and Gold rewards add their value to the running gold total.
		List<Candidate_RewardItem> listRewardInfo = new List<Candidate_RewardItem>(Reward_Info.instance.AllRewardItemList.Values);
		int		rewardCardResultList_Count	= 0;
		int		gettedGoldCount				= 0;
		for(int i = 0; i < listRewardInfo.Count; ++i)
		{
			Candidate_RewardItem candidateItem	= listRewardInfo[i];

			this.m_RewardCardResultList[rewardCardResultList_Count].gameObject.SetActive(true);
			this.m_RewardCardResultList[rewardCardResultList_Count].RewardItemInfo	= candidateItem;

			switch(candidateItem.type)
			{
			case Candidate_RewardItem.eRewardType.Hero:
				QuestManager.instance.GetHero_QuestUpdate();
				break;
				
			case Candidate_RewardItem.eRewardType.Gold:
				gettedGoldCount	+= candidateItem.value;
				break;
			}
			++rewardCardResultList_Count;
		}
		//Gold
		if(Level.instance.type != Level.eType.AttributeDungeon)	//特設ダンジョンの場合Goldはいらない
		{
			this.m_RewardCardResultList[rewardCardResultList_Count].gameObject.SetActive(true);
			// RewardItemInfo is cleared so the card is driven by its Gold value instead of a
			// reward entry.
			this.m_RewardCardResultList[rewardCardResultList_Count].RewardItemInfo = null;
			this.m_RewardCardResultList[rewardCardResultList_Count].Gold	= this.takeGold;
			gettedGoldCount	+= this.takeGold;
			QuestManager.instance.GetGold_QuestUpdate(gettedGoldCount);
		}
		#endregion

		#region LevelUp_Info
		// The counter is reused here as the hero index. Each info item goes to the hero entry with
		// the same index, while there is one.
		rewardCardResultList_Count = 0;
		for(; rewardCardResultList_Count < lvUpHeroInfoList.Length; ++rewardCardResultList_Count)
		{
			if(rewardCardResultList_Count < this.m_ClearResultHeroList.Count)
			{
				this.m_ClearResultHeroList[rewardCardResultList_Count].LvUpHeroInfo = lvUpHeroInfoList[rewardCardResultList_Count];
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Cancels the pending auto exit, turns auto play off, hides the auto-battle message and shows
	/// the end-of-auto-battle notice.
	/// </summary>
	public void OnAutoRelese()
	{
		this.StopCoroutine("Coroutine_AutoExit");
		GameOption.enableAutoGame = false;
		PanelRoot.Hide<UIPanel_Message_AutoBattle>();
		PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
	}

	/// <summary>
	/// Callers set StartLevel_Info.moveStageIndex and autoStart before starting this. The scene
	/// load happens only after the 0.2 s fade-out finishes.
	/// </summary>
	IEnumerator	Coroutine_LevelClear_Exit()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
		LevelFacade.LoadLevel("Character_select");
	}

	void OnClick_Button_Exit()
	{
		if(this.blockButtonExit)
		{
			return;
		}
		this.blockButtonExit	= true;
		if(GameOption.enableAutoGame)
		{
			OnAutoRelese();
		}
		// Exit sets the stage index to 0 and turns auto start off.
		StartLevel_Info.moveStageIndex	= 0;
		StartLevel_Info.autoStart		= false;
		StartCoroutine(Coroutine_LevelClear_Exit());
	}
	
	void OnClick_Button_Next()
	{
		if(this.blockButtonNext)
		{
			return;
		}
		this.blockButtonNext	= true;

		if(GameOption.enableAutoGame)
		{
			OnAutoRelese();
		}

		int recordIndex			= (int)StartLevel_Info.recordStageInfo.Index;
		// Asks the world map for the stage after the recorded one. A result of 0 is handled just
		// below.
		StartLevel_Info.moveStageIndex	= WorldMapManager.instance.FindRecordNextStageInfoIndex(recordIndex); //Server 기준 Max_Index + 1
		StartLevel_Info.autoStart		= false;
		if(StartLevel_Info.moveStageIndex == 0)
		{
			StartLevel_Info.moveStageIndex	= recordIndex;	// no next stage found: stay on the recorded stage
		}
		StartCoroutine(Coroutine_LevelClear_Exit());
	}
	
	void OnClick_Button_ReStart()
	{
		if(this.blockButtonReStart)
		{
			return;
		}
		this.blockButtonReStart	= true;
		if(GameOption.enableAutoGame)
		{
			OnAutoRelese();
		}
		// Retry keeps the recorded stage with auto start off. Direct start below uses the same
		// stage with auto start on.
		StartLevel_Info.moveStageIndex	= (int)StartLevel_Info.recordStageInfo.Index;
		StartLevel_Info.autoStart		= false;
		StartCoroutine(Coroutine_LevelClear_Exit());
	}
	void OnClick_Button_DirectStart()
	{
		if(this.blockButtonDirectStart)
		{
			return;
		}
		this.blockButtonDirectStart = true;
		// Repeats OnAutoRelese's steps inline.
		if(GameOption.enableAutoGame)
		{
			this.StopCoroutine("Coroutine_AutoExit");
			GameOption.enableAutoGame = false;
			PanelRoot.Hide<UIPanel_Message_AutoBattle>();
			PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
		}
		StartLevel_Info.moveStageIndex	= (int)StartLevel_Info.recordStageInfo.Index;
		// The only button that leaves with autoStart set to true.
		StartLevel_Info.autoStart		= true;
		StartCoroutine(Coroutine_LevelClear_Exit());
	}
}
