/*
 * Shows a pop-up card for one hero: level and name, stats, max level, an experience bar, skills, a
 * class and element effect, and a rendered avatar. Assigning heroInfo runs UpdateHeroInfo. That
 * method either hides the panel or turns on the preview lights, swaps the render-target avatar,
 * and then fills in properties, skills and the effect, in that order. The skill slots and the
 * shared UIPanel_SkillDesc_Simple_Popup work together: clicking a slot toggles that pop-up with
 * the slot's text. Closing tears down the effect instance, the lights, the avatar and the skill
 * pop-up. The party-exit handler removes the hero from the total-battle party and refreshes that
 * team panel.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroInfo_Simple_Popup", "Anchor_Center")]
public class UIPanel_HeroInfo_Simple_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_Strengthen;
	public UILabel label_Type_Value;
	public UILabel label_Job_Value;
	public UILabel label_Hp_Value;
	public UILabel label_Strength_Value;
	public UILabel label_Defense_Value;
	public UILabel label_MagicStrength_Value;
	public UILabel label_MagicDefense_Value;
	public UILabel label_LeaderSkillName_Value;
	public UILabel label_LeaderSkillDesc_Value;
	public UILabel label_TagSkillName_Value;
	public UILabel label_TagSkillDesc_Value;
	public UILabel MaxLV_Value;
	public UILabel NextLv_Exp_Value;
	public UISlider Progress_Exp;
	public UIClassIcon classIcon;
	public UITypeIcon typeIcon;
	public UIJobIcon jobIcon;
	public GameObject JobNType;
	public GameObject sprite_event;
	public GameObject Button_PartyExit;
	/// <summary>
	/// These preview slots use a 0-based index, and updateSkill fills slot i from HeroSkillList[i].
	/// The click handlers pass a 1-based number, so showSpriteSkill reads slot number minus one.
	/// </summary>
	public List<SkillPreview> SkillPreviewList=new List<SkillPreview>();
	public GameObject targetTexture;
	public GameObject FxTrans;
	
	/// <summary>
	/// Each element list is indexed by the 0–3 tier that updateFX picks, so a list must hold a
	/// prefab at every tier its heroes can reach.
	/// </summary>
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();
	/// <summary>
	/// The one live effect instance. It is destroyed before a replacement is made and again on
	/// close, so at most one exists at a time.
	/// </summary>
	private GameObject Fx_UI = null;
	
	
	private HeroInfo m_heroInfo = null;
	/// <summary>
	/// Assigning redraws the panel at once. Assigning null or a level-0 hero hides the panel
	/// instead.
	/// </summary>
	public HeroInfo heroInfo
	{
		get
		{
			return m_heroInfo;
		}
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	void Awake()
	{
		PanelRoot.Register(this);
		// Back navigation runs the full close, so the effect and the avatar are torn down too.
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}

	void OnDestroy()
	{
		// Drops every inspector and cached reference when the component is destroyed.
		label_LvnName = null;
		label_Strengthen = null;
		label_Type_Value = null;
		label_Job_Value = null;
		label_Hp_Value = null;
		label_Strength_Value = null;
		label_Defense_Value = null;
		label_MagicStrength_Value = null;
		label_MagicDefense_Value = null;
		label_LeaderSkillName_Value = null;
		label_LeaderSkillDesc_Value = null;
		label_TagSkillName_Value = null;
		label_TagSkillDesc_Value = null;
		MaxLV_Value = null;
		NextLv_Exp_Value = null;
		Progress_Exp = null;
		classIcon = null;
		typeIcon = null;
		jobIcon = null;
		JobNType = null;
		sprite_event = null;
		Button_PartyExit = null;
		SkillPreviewList = null;
		targetTexture = null;
		FxTrans = null;
		
		IceFXPreabs = null;
		FireFXPreabs = null;
		ElectricFXPreabs = null;
		EarthFXPreabs = null;
		Fx_UI = null;

		m_heroInfo = null;
	}

	private void updateIconAndProperty()
	{
		// Each redraw shows the job/type row and the avatar texture and hides the party-exit
		// button.
		JobNType.SetActive(true);
		targetTexture.SetActive(true);
		Button_PartyExit.SetActive(false);

		// The class icon also takes the essence-stamp step, cast to a byte.
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;	

		if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting)
		{
		}
		
		// A hero with any transcend step gets a different color tag on the "Lv." prefix. "[-]"
		// closes the tag, so the name is drawn in the default color.
		if (0 < m_heroInfo.transcend_Step)
		{
			label_LvnName.text = "[B470FF]Lv." + m_heroInfo.lv.ToString()	+ "[-] " + m_heroInfo.Name;
		}
		else
		{
			label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString()	+ "[-] " + ((m_heroInfo.Name));
		}
			
		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
		// An enchant level of 3 shows "+3". A level of zero or less clears the label.
		if (0 < m_heroInfo.enchant_lv)
		{
			label_Strengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
		}
		else
		{
			label_Strengthen.text = string.Empty;
		}
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();

		if(0 != m_heroInfo.event_skill) //이벤트 / 던전 몬스터 일 경우 
		{
			label_Hp_Value.color = Player_Info.color_pupple;
			label_Strength_Value.color = Player_Info.color_pupple;
			label_Defense_Value.color = Player_Info.color_pupple;
			label_MagicStrength_Value.color = Player_Info.color_pupple;
			label_MagicDefense_Value.color = Player_Info.color_pupple;
			sprite_event.SetActive(true);
		}
		else
		{
			// The labels are reused across heroes, so every stat color is reset to white first.
			// Without this, a previous hero's red highlights would stay.
			label_Hp_Value.color = Color.white;
			label_Strength_Value.color = Color.white;
			label_Defense_Value.color = Color.white;
			label_MagicStrength_Value.color = Color.white;
			label_MagicDefense_Value.color = Color.white;
			// Any stat whose essence-stamp rate is above zero turns red. For example, an HpMax
			// rate of 0.1 with all other rates at 0 turns only the HP label red.
			float Increase_The_MaxHp = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
			float Increase_The_AttackPower = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
			float Increase_The_DefensivePower = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
			float Increase_The_MagicAttackPower = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
			float Increase_The_MagicDefensePower = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);
			if (0 < Increase_The_MaxHp)
			{
				label_Hp_Value.color = Color.red;
			}
			
			if (0 < Increase_The_AttackPower)
			{
				label_Strength_Value.color = Color.red;
			}
			
			if (0 < Increase_The_DefensivePower)
			{
				label_Defense_Value.color = Color.red;
			}
			
			if (0 < Increase_The_MagicAttackPower)
			{
				label_MagicStrength_Value.color = Color.red;
			}
			
			if (0 < Increase_The_MagicDefensePower)
			{
				label_MagicDefense_Value.color = Color.red;
			}
			sprite_event.SetActive(false);
		}
		// Max level uses the same transcend test as the name to choose its color.
		MaxLV_Value.text = "Lv." + m_heroInfo.Total_LvMax.ToString();

		if (0 < m_heroInfo.transcend_Step)
		{
			MaxLV_Value.color = Player_Info.color_pupple;
		}
		else
		{
			MaxLV_Value.color = Player_Info.color_yellow;
		}
			
		// At or past the total level cap, the label shows the localized max-level text and the bar
		// is full, with no experience lookup.
		if ( m_heroInfo.lv >= m_heroInfo.Total_LvMax )	
		{
			NextLv_Exp_Value.text = LocaleString.Find("Common.LvMaxComplete");
			Progress_Exp.sliderValue = 1;
		}
		else
		{
			int nextLvn = 0;
			// Writes the experience needed for the next level into nextLvn.
			Player_Info.instance.GetLevelUpExp(m_heroInfo.lv, m_heroInfo.ExpInfoIndex, out nextLvn);
			NextLv_Exp_Value.text = m_heroInfo.exp.ToString() + "/" +	nextLvn.ToString() + " EXP";
			// 다음 레벨 경험치   경험치 / 최대경험치
			if (0 == nextLvn)
			{
				// A requirement of 0 would divide by zero below, so the bar is left empty and the
				// method returns.
				Progress_Exp.sliderValue = 0;
				return;
			}
			// Float division gives the bar fraction. For example, 150 exp against a requirement of
			// 600 gives 0.25.
			float NLN = (float) nextLvn;
			float EXP = (int) m_heroInfo.exp;
			Progress_Exp.sliderValue = EXP / NLN;
		}
	}	
	/// <summary>
	/// Replaces the aura effect to match the hero's class tier and element.
	/// </summary>
	private void updateFX()
	{
		if(null != Fx_UI)
		{
			// The old instance is removed immediately, so it never sits next to the new one under
			// FxTrans.
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		int FX_Color = 0;		// FX class ㅋselect
		// Tier 1 is for Evolution, tier 2 for Passion, tier 3 for any class value of 6 or more,
		// and tier 0 for everything else. Evolution and Passion are tested first, so they keep
		// their own tiers even if their enum values are 6 or more.
		if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Hero_Desc_Info.eClass.Evolution) 
		{
			FX_Color = 1;
		}
		else if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Hero_Desc_Info.eClass.Passion)
		{
			FX_Color = 2;
		}
		else if (6 <= (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
		{
			FX_Color = 3;
		}
		
		// An element type outside these four cases leaves Fx_UI null, so no effect is shown.
		switch(m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
			case Hero_Formula_Info.eType.Ice :
				Fx_UI = Instantiate(IceFXPreabs[FX_Color],FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;
			case Hero_Formula_Info.eType.Fire:
				Fx_UI = Instantiate(FireFXPreabs[FX_Color],FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;
			case Hero_Formula_Info.eType.Electric:
				Fx_UI = Instantiate(ElectricFXPreabs[FX_Color],FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;
			case Hero_Formula_Info.eType.Earth:
				Fx_UI = Instantiate(EarthFXPreabs[FX_Color],FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;
		}
		// The effect is created at the anchor's position and then parented to it, so it moves with
		// the panel.
		if(Fx_UI != null)
			Fx_UI.transform.parent = FxTrans.transform;
	}
	
	/// <summary>
	/// The tag-skill labels show the tag skill when one exists, and otherwise show that the hero
	/// has none.
	/// </summary>
	private void updateSkill()
	{
		// A hero with no leader skill shows the localized "none" text inside a red color tag, with
		// an empty description.
		if(m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
		{	
			label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}	
		else
		{	
			label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") +"[-]";
			label_LeaderSkillDesc_Value.text = string.Empty;
		}
		
		//  태그스킬
		if(m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null)
		{
			label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") +"[-]";
			label_TagSkillDesc_Value.text = string.Empty;
		}

		// 스킬 초기화
		foreach(SkillPreview InitSkill in SkillPreviewList)
		{
			// Every slot is cleared first, so slots beyond this hero's skills don't keep the
			// previous hero's icon or text.
			InitSkill.sprite_Skill.spriteName =string.Empty;
			InitSkill.sprite_Skill.gameObject.SetActive(false);
			InitSkill.sprite_Skill_BG.gameObject.SetActive(false);
			InitSkill.SkillName = string.Empty;
			InitSkill.SkillDesc = string.Empty;
		}

		for(int i=0;i < m_heroInfo.recordHeroInfo.HeroSkillList.Length;i++)
		{
			// A null skill entry leaves its slot hidden, so the remaining skills keep their own
			// slot positions.
			if(m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo != null)
			{
				// Filling ends once the skill index runs past the available slots.
				if(SkillPreviewList.Count <= i)
				{
					return;
				}
				SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
				SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);
	
				SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
				// The name shown in the pop-up adds the localized MP label and the cost in
				// parentheses after the skill name.
				SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name +  "(" + LocaleString.Find("Common.RequireMp")  + ":" +
					m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")" ;
				SkillPreviewList[i].SkillDesc =	m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
			}
		}	
	}
	
	/// <summary>
	/// Rebuilds the whole panel for the current m_heroInfo.
	/// </summary>
	public void UpdateHeroInfo()
	{
		// Any open skill description belongs to the previously shown hero, so it is hidden before
		// anything else.
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		}
		
		if(m_heroInfo == null)
		{
			PanelRoot.Hide(this);
			return;
		}
		
		// A hero at level 0 is treated like no hero, and the panel is hidden.
		if(0 == m_heroInfo.lv)
		{
			PanelRoot.Hide(this);			
			return;
		}

		// Lights and avatar are prepared before the labels, skills and effect are filled in.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		updateIconAndProperty();
		updateSkill();
		updateFX();
	}

	/// <summary>
	/// Rebuilds the hero's formula data. This call does not redraw the panel's labels.
	/// </summary>
	public void RefreshHeroAvatar()
	{
		m_heroInfo.CreateFormula();
	}
	
	/// <summary>
	/// Undoes what UpdateHeroInfo set up: the effect, the lights, the avatar and the texture. It
	/// then hides the skill pop-up and finally this panel.
	/// </summary>
	public void OnClick_Button_Close()
	{
		if(null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}
		
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		
		targetTexture.SetActive(false);
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		}
		PanelRoot.Hide(this);
	}
	/// <summary>
	/// The index is 1-based. Clicking the slot whose number is already in the pop-up's SkillNum
	/// hides the pop-up. Any other slot rewrites it. For example, clicking 2 shows slot 1's text
	/// with SkillNum 2; clicking 2 again hides it; clicking 3 then shows slot 2's text.
	/// </summary>
	private void showSpriteSkill(int index)
	{
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>() && index == PanelRoot.Show<UIPanel_SkillDesc_Simple_Popup>().SkillNum)
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		}
		else
		{
			UIPanel_SkillDesc_Simple_Popup SkillDesc = PanelRoot.Show<UIPanel_SkillDesc_Simple_Popup>();
			SkillDesc.label_Name.text =  SkillPreviewList[index - 1].SkillName;
			SkillDesc.label_Desc.text =  SkillPreviewList[index - 1].SkillDesc;
			SkillDesc.SkillNum = index;
		}
	}
	
	private void OnClick_Sprite_Skill_1()
	{
		showSpriteSkill(1);
	}
	
	private void OnClick_Sprite_Skill_2()
	{
		showSpriteSkill(2);
	}
	
	private void OnClick_Sprite_Skill_3()
	{
		showSpriteSkill(3);
	}
	
	private void OnClick_Sprite_Skill_4()
	{
		showSpriteSkill(4);
	}


	/// <summary>
	/// Looks up the enchant-experience record and asks it for the experience needed at the current
	/// enchant level. It returns 0 when no record matches the index.
	/// </summary>
	int GetEnchantLevelUpExp(int i_EnchantExpInfoIndex, int i_currentEnchant)
	{
		Record_Hero_EnchantExp_Info record =  (Record_Hero_EnchantExp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex);
		if (null != record)
		{
			return record.GetEnchantLevelUpExp(i_currentEnchant);
		}

		return 0;
	}


	void OnClick_Button_HeroDetailInfo()
	{
		// The 0.4-second touch lock swallows repeated taps. The handler does nothing while the
		// lock is held.
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		if (m_heroInfo != null)
		{
			// The detail panel's type is set to hero before the hero is assigned to it.
			PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eHero;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = m_heroInfo;
		}
	}

	void OnClick_Button_PartyExit()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		UIEventReceiver_SelectCharState.eState CurState = RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState;

		// Acts only in the total-battle team-setting state, and only for a hero that is currently
		// in that party.
		if (CurState != UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting)
		{
			return;
		}

		if (TotalBattleManager.instance.IsPartyHero(m_heroInfo) == false)
		{
			return;
		}

		// After removing the hero, both the team deck and the hero list of the team-setting panel
		// are redrawn, and then this pop-up is hidden.
		TotalBattleManager.instance.DeletePartyHero(m_heroInfo);
		PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().Refresh_TeamDeck();
		PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().Refresh_HeroList();
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Tween-finished callback. It resets the panel but keeps the render-target avatar, then hides
	/// the panel.
	/// </summary>
	private void OnFinished_NoDestroyRenderTarget(UITweener tween)
	{
		Refresh(false);
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Clears the hero and resets the icons, the texture, the skill pop-up, the main labels and the
	/// skill slots. The avatar is destroyed unless false is passed.
	/// </summary>
	private void Refresh(bool i_DestroyRenderTarget = true)
	{
		if (i_DestroyRenderTarget)
		{
			SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		}
		m_heroInfo = null;
		JobNType.SetActive(false);
		classIcon.Refresh();
		typeIcon.Refresh();
		jobIcon.Refresh();
		targetTexture.SetActive(false);
		PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();

		label_LvnName.text = string.Empty;
		label_Type_Value.text = string.Empty;
		label_Hp_Value.text = string.Empty;
		label_Strength_Value.text = string.Empty;
		label_Defense_Value.text = string.Empty;

		foreach (SkillPreview InitSkill in SkillPreviewList)
		{
			InitSkill.sprite_Skill.spriteName = string.Empty;
			InitSkill.sprite_Skill.gameObject.SetActive(false);
			InitSkill.sprite_Skill_BG.gameObject.SetActive(false);
			InitSkill.SkillName = string.Empty;
			InitSkill.SkillDesc = string.Empty;
		}		
	}
}
