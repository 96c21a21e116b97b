/*
 * Displays a visited hero's profile: level and name, enhancement, type and job, five stats,
 * leader, tag and active skills, the visited parties that use the hero, and an element effect.
 * Assigning heroInfo stores the hero and runs UpdateHeroInfo, which fills every label and ends in
 * updateFX. Start instead runs Refresh, which clears the hero and the labels, so a hero must be
 * assigned after Start to stay shown. Skill icons open a shared UIPanel_SkillDesc popup, and the
 * buttons open detail, rune, essence stamp and equipment panels for the same hero. Awake registers
 * the panel and pushes an undo command that reports the close to UIEventReceiver_SelectCharState.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitHeroInfo", "Anchor_Center")]
public class UIPanel_VisitHeroInfo : MonoBehaviour
{
    #region ContainerDatas
    //**************************************************************************
	public UILabel label_LvnName = null;
	public UILabel label_Strengthen = null;
	public UILabel label_Type_Value = null;
	public UILabel label_Job_Value = null;
	public UILabel label_Hp_Value = null;
	public UILabel label_Strength_Value = null;
	public UILabel label_Defense_Value = null;
	public UILabel label_MagicStrength_Value = null;
	public UILabel label_MagicDefense_Value = null;
	public UILabel label_LeaderSkillName_Value = null;
	public UILabel label_LeaderSkillDesc_Value = null;
	public UILabel label_TagSkillName_Value = null;
	public UILabel label_TagSkillDesc_Value = null;

	public UIClassIcon classIcon = null;
	public UITypeIcon typeIcon = null;
	public UIJobIcon jobIcon = null;

	public GameObject JobNType = null;

	public GameObject Button_EssenceStamp = null;
	public GameObject Button_EquipItem = null;
	public GameObject FxTrans = null;
	
	/// <summary>
	/// The effect currently spawned under FxTrans. updateFX destroys it before spawning the next,
	/// so at most one exists at a time.
	/// </summary>
	private GameObject Fx_UI = null;
	public GameObject targetTexture = null;

	HeroInfo m_heroInfo = null;
    /// <summary>
    /// One entry per active skill icon, filled in HeroSkillList order; clickSpriteSkill reads it
    /// with the icon's 1-based number.
    /// </summary>
    public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();
	/// <summary>
	/// Each element list is indexed by the class tier that updateFX works out, from 0 to 3, so each
	/// list needs four entries.
	/// </summary>
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();

	/// <summary>
	/// Markers for the parties using the hero, filled from the front in UpdateHeroInfo; up to three
	/// can be shown at once.
	/// </summary>
	public List<GameObject> UsedPartyList = new List<GameObject>();
	public HeroInfo heroInfo
	{
		get
		{
			return this.m_heroInfo;
		}
		// Setting a hero redraws the panel at once. A null value leaves the display as it is,
		// because UpdateHeroInfo returns at its guard.
		set
		{
			this.m_heroInfo = value;
            UpdateHeroInfo();
		}
	}
    #endregion
    #region MonoBehiavor
    void Awake()
    {
        PanelRoot.Register<UIPanel_VisitHeroInfo>(this);
        // The undo step hands closing to UIEventReceiver_SelectCharState, and the skill popup is
        // closed whenever this panel finishes hiding.
        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(exitVisitHeroInfo));
        GetComponent<ShowHidePanel>().onHideFinished = hideSkillDesc;
    }
    void OnDestroy()
    {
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

        classIcon = null;
        typeIcon = null;
        jobIcon = null;

        JobNType = null;

        Button_EssenceStamp = null;
        Button_EquipItem = null;

        SkillPreviewList = null;
        FxTrans = null;
        IceFXPreabs = null;
        FireFXPreabs = null;
        ElectricFXPreabs = null;
        EarthFXPreabs = null;
        UsedPartyList = null;
        Fx_UI = null;
        targetTexture = null;
        m_heroInfo = null;
    }
    void exitVisitHeroInfo()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseVisitHeroInfo();
    }
    void hideSkillDesc()
    {
        if (PanelRoot.Contains<UIPanel_SkillDesc>())
        {
            PanelRoot.Hide<UIPanel_SkillDesc>();
        }
    }
	// Use this for initialization
	void Start ()
    {
		Refresh();
	}
	
    #endregion
    #region LocalDatas
	/// <summary>
	/// Works as a toggle: if the popup already shows skill index, it is closed; otherwise it is
	/// shown and filled from SkillPreviewList[index - 1]. Clicking skill 2 twice opens its popup
	/// and then closes it, while clicking 2 then 3 refills the same popup.
	/// </summary>
	protected void clickSpriteSkill(int index)
	{
        if (PanelRoot.Contains<UIPanel_SkillDesc>() && index == PanelRoot.Get<UIPanel_SkillDesc>().SkillNum)
        {
            PanelRoot.Get<UIPanel_SkillDesc>().OnClick_Button_Close();
            return;
        }
        UIPanel_SkillDesc tempPanel = PanelRoot.Show<UIPanel_SkillDesc>();
		tempPanel.label_Name.text = SkillPreviewList[index - 1].SkillName;
		tempPanel.label_Desc.text = SkillPreviewList[index - 1].SkillDesc;
        tempPanel.SkillNum = index;
	}
	

	
	protected void OnClick_Sprite_Skill_1()
	{
		clickSpriteSkill(1);
	}
	
	protected void OnClick_Sprite_Skill_2()
	{
		clickSpriteSkill(2);		
	}
	
	protected void OnClick_Sprite_Skill_3()
	{
		clickSpriteSkill(3);		
	}
	
	protected void OnClick_Sprite_Skill_4()
	{
		clickSpriteSkill(4);		
	}
	
    /// <summary>
    /// Redraws all labels, icons, buttons, party markers and the element effect from m_heroInfo;
    /// any open skill popup is closed first.
    /// </summary>
    void UpdateHeroInfo()
    {
        if (m_heroInfo == null)
            return;
		
		JobNType.SetActive(true);

        if (PanelRoot.Contains<UIPanel_SkillDesc>())
        {
            PanelRoot.Hide<UIPanel_SkillDesc>();
        }

		targetTexture.SetActive(true);
		
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		typeIcon.HeroType = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		this.label_Job_Value.text = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		// Level text is wrapped in an NGUI colour tag: B470FF when transcend_Step is above 0, and
		// ffff00 otherwise, e.g. "[ffff00]Lv.30[-] " followed by the name.
		label_LvnName.text = m_heroInfo.transcend_Step > 0 ? "[B470FF]Lv." + m_heroInfo.lv.ToString() + "[-] "  + m_heroInfo.Name  : "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] "  + m_heroInfo.Name ;
		
		// Enhancement shows as +N only for a level above 0, e.g. enchant_lv 3 gives "+3";
		// otherwise the label is cleared.
		if(0 < this.m_heroInfo.enchant_lv)
		{
			label_Strengthen.text =  "+" + this.m_heroInfo.enchant_lv.ToString(); 
		}
		else
		{
			label_Strengthen.text = string.Empty ;
		}
		
		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();

		float Hp_Value = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
		float AttackPower_Value = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
		float DefensivePower_Value = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
		float MagicPower_Value = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
		float MagicDefensivePower_Value = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);

		// A stat label turns red when the hero has a positive essence stamp rate for that stat and
		// white otherwise; the same rule repeats for all five stats.
		if(0 < Hp_Value)
			label_Hp_Value.color = Color.red;
		else
			label_Hp_Value.color = Color.white;
		
		if(0 < AttackPower_Value)
			label_Strength_Value.color = Color.red;
		else
			label_Strength_Value.color = Color.white;
		
		if(0 < DefensivePower_Value)
			label_Defense_Value.color = Color.red;
		else
			label_Defense_Value.color = Color.white;
		
		if(0 < MagicPower_Value)
			label_MagicStrength_Value.color = Color.red;
		else
			label_MagicStrength_Value.color = Color.white;
		
		if(0 < MagicDefensivePower_Value)
			label_MagicDefense_Value.color = Color.red;
		else
			label_MagicDefense_Value.color = Color.white;


		// Without a leader skill record, the name shows the localized Common.NoHave text in red
		// and the description is emptied; the tag skill below is handled the same way.
		if(null != m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo)
        {
            label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
            label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
        }
        else
        {
            label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_LeaderSkillDesc_Value.text = string.Empty;
        }
		if(null != m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo)
        {
            label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
            label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
        }
        else
        {
            label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_TagSkillDesc_Value.text = string.Empty;
        }
        // All previews are cleared first, so icons left over from a hero with more skills do not
        // remain.
        foreach (SkillPreview temp in SkillPreviewList)
        {
            temp.sprite_Skill.spriteName = string.Empty;
            temp.sprite_Skill.gameObject.SetActive(false);
            temp.sprite_Skill_BG.gameObject.SetActive(false);
            temp.SkillName = string.Empty;
            temp.SkillDesc = string.Empty;
        }
        for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; i++ )
        {
            if (null != m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo)
            {
                // Having more skills than preview slots ends the whole method here, so the button
                // layout, party markers and effect below are not updated in that case.
                if (SkillPreviewList.Count <= i)
                    return;
                SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
                SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);
                SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
                SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")";
                SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
            }
        }
		
		
		// Below class value 6, the essence stamp button is hidden and the equipment button moves
		// into its place; otherwise the stamp button shows and the equipment button is set to
		// local y 193.
		if( (int)m_heroInfo.Class < 6)
		{
            Button_EssenceStamp.SetActive(false);

            Button_EquipItem.transform.localPosition = Button_EssenceStamp.transform.localPosition;
		}
		else
		{
            Button_EquipItem.transform.localPosition = new Vector3(Button_EquipItem.transform.localPosition.x, 193.0f, Button_EquipItem.transform.localPosition.z);
            Button_EssenceStamp.SetActive(true);
		}
		
		
		for(int i = 0; i< UsedPartyList.Count; i++ )
		{
			UsedPartyList[i].SetActive(false);
		}
		
		// index counts the markers used so far, so matches in the normal, arena and guild party
		// lists each take the next free marker in that order; a hero found only in the guild party
		// uses marker 0.
		int index = 0;
		if(VisitFriendManager.instance.VisitPartyList.ContainsValue(m_heroInfo) == true)
		{
			UsedPartyList[index].SetActive(true);
			UsedPartyList[index].GetComponentInChildren<UILabel>().text = Player_Info.instance.GetCurrentPartyName(Player_Info.ePartyGroup.eGroup_1);
			index++;
		}
		if(VisitFriendManager.instance.VisitPartyList_Arena.ContainsValue(m_heroInfo) == true)
		{
			UsedPartyList[index].SetActive(true);
			UsedPartyList[index].GetComponentInChildren<UILabel>().text = Player_Info.instance.GetCurrentPartyName(Player_Info.ePartyGroup.eGroup_Arena);
			index++;
		}
		
		if(VisitFriendManager.instance.VisitPartyList_Guild.ContainsValue(m_heroInfo) == true)
		{
			UsedPartyList[index].SetActive(true);
			UsedPartyList[index].GetComponentInChildren<UILabel>().text = Player_Info.instance.GetCurrentPartyName(Player_Info.ePartyGroup.eGroup_Guild);
			index++;
		}
		
		this.updateFX();
	}

	void updateFX()
	{
		if(null == this.m_heroInfo)
			return;

		if(null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}
		
		int index = 0;
		// Class 4 maps to effect tier 1, class 5 to tier 2, and 6 or above to tier 3; anything
		// lower stays at tier 0.
		if((int)this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 4)
		{
			index = 1;
		}
		else if((int)this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 5)
		{
			index = 2;
		}
		else if(6 <= (int)this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
		{
			index = 3;
		}
		
		// An element type outside these four cases spawns nothing and leaves Fx_UI null.
		switch(m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
		case Hero_Formula_Info.eType.Ice :
			Fx_UI = Instantiate(IceFXPreabs[index], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
			
		case Hero_Formula_Info.eType.Fire :
			Fx_UI = Instantiate(FireFXPreabs[index], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
			
		case Hero_Formula_Info.eType.Electric :
			Fx_UI = Instantiate(ElectricFXPreabs[index], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
			
		case Hero_Formula_Info.eType.Earth :
			Fx_UI = Instantiate(EarthFXPreabs[index], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		}
		
		if(null != Fx_UI)
		{
			// The effect is created at FxTrans's world position and then parented to it, so it
			// follows FxTrans.
			Fx_UI.transform.parent = FxTrans.transform;
		}
	}
	
	/// <summary>
	/// Resets the panel to an empty state: drops the hero, hides the job and type group and the
	/// hero texture, resets the three icons and closes any skill popup.
	/// </summary>
	protected void Refresh()
	{
        m_heroInfo = null;
        JobNType.SetActive(false);

        classIcon.Refresh();
		typeIcon.Refresh();
        jobIcon.Refresh();
		
		targetTexture.SetActive(false);
		if(PanelRoot.Contains<UIPanel_SkillDesc>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc>();
		}

		label_LvnName.text = string.Empty;
		label_Type_Value.text = string.Empty;
		label_Hp_Value.text = string.Empty;
		label_Strength_Value.text = string.Empty;
		label_Defense_Value.text = string.Empty;
        
        foreach (SkillPreview temp in SkillPreviewList)
        {
            temp.sprite_Skill.spriteName = string.Empty;
            temp.sprite_Skill.gameObject.SetActive(false);
            temp.sprite_Skill_BG.gameObject.SetActive(false);
            temp.SkillName = string.Empty;
            temp.SkillDesc = string.Empty;
        }
		
		this.updateFX();
    }
	
	void OnClick_Button_HeroDetailInfo()
	{
		// Each button handler does nothing without a hero; otherwise it opens its panel and passes
		// the same hero, and the essence stamp panel's setter also marks that hero targeted.
		if( null != this.heroInfo)
		{
			PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eHero;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = this.heroInfo;
		}
	}
	
	void OnClick_Button_HeroRunelInfo()
	{
		if( null != this.heroInfo)
		{
			PanelRoot.Show<UIPanel_VisitRuneInfo>().targetHeroInfo = this.heroInfo;
		}
	}
	
	void OnClick_Buttion_HeroEssenceStampInfo()
	{
		if( null != this.heroInfo)
		{
			PanelRoot.Show<UIPanel_VisitEssenceStampInfo>().targetHeroInfo = this.heroInfo;
		}
	}
	
	void OnClick_Button_HeroEquipItemInfo()
	{
		if( null != this.heroInfo)
		{
			PanelRoot.Show<UIPanel_VisitEquipItemSetting>().targetHeroInfo = this.heroInfo;
		}
	}
    #endregion
}
