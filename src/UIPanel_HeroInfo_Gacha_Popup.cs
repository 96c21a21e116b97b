using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

#if UNITY_EDITOR
using UnityEditor;
#endif

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroInfo_Gacha_Popup", "Anchor_Center")]
public class UIPanel_HeroInfo_Gacha_Popup : MonoBehaviour
{
    public delegate void on_Callback();
    private on_Callback _onGetInMailBoxCallBack;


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
    public UnityEngine.GameObject JobNType;

    public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();
    public UnityEngine.GameObject targetTexture;

    public UnityEngine.GameObject FxTrans;
    public List<UnityEngine.GameObject> IceFXPreabs = new List<UnityEngine.GameObject>();
    public List<UnityEngine.GameObject> FireFXPreabs = new List<UnityEngine.GameObject>();
    public List<UnityEngine.GameObject> ElectricFXPreabs = new List<UnityEngine.GameObject>();
    public List<UnityEngine.GameObject> EarthFXPreabs = new List<UnityEngine.GameObject>();
    private GameObject Fx_UI = null;

    private HeroInfo m_heroInfo;
    public HeroInfo heroInfo
    {
        get { return m_heroInfo; }
        set
        {
            m_heroInfo = value;
            UpdateHeroInfo();
        }
    }

    void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, OnClick_Button_Close);
    }

    void Start()
    {
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
    }

    void OnDestroy()
    {
        _onGetInMailBoxCallBack = null;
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

        SkillPreviewList = new List<SkillPreview>();
        targetTexture = null;

        FxTrans = null;
        IceFXPreabs = null;
        FireFXPreabs = null;
        ElectricFXPreabs = null;
        EarthFXPreabs = null;
        Fx_UI = null;

        m_heroInfo = null;
    }

    void OnDisable()
    {
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
    }

    void updateIconAndProperty()
    {
        JobNType.SetActive(true);
        targetTexture.SetActive(true);
        classIcon.SetHeroClass(m_heroInfo.recordHeroInfo);
        typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
        label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
        label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
        label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;

        if (0 < m_heroInfo.enchant_lv)
            label_Strengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
        else
            label_Strengthen.text = string.Empty;

        label_Hp_Value.text = m_heroInfo.HpMax.ToString();
        label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
        label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
        label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
        label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();

        MaxLV_Value.text = "Lv." + m_heroInfo.LvMax.ToString();

        if (m_heroInfo.lv >= m_heroInfo.LvMax)
        {
            NextLv_Exp_Value.text = LocaleString.Find("Common.LvMaxComplete");
            Progress_Exp.sliderValue = 1;
        }
        else
        {
            int conditionEXP = 0;
            Player_Info.instance.GetLevelUpExp(m_heroInfo.lv, m_heroInfo.ExpInfoIndex, out conditionEXP);
            NextLv_Exp_Value.text = m_heroInfo.exp + "/" + conditionEXP + " EXP";

            if (0 == conditionEXP)
            {
                Progress_Exp.sliderValue = 0;
                return;
            }

            float max = conditionEXP;
            float value = m_heroInfo.exp;
            Progress_Exp.sliderValue = (value / max);
        }   
    }

    void updateFX()
    {
        //Destroy
        if (null != Fx_UI)
        {
            DestroyImmediate(Fx_UI);
            Fx_UI = null;
        }

        //lvl
        int FxLVL = 0; //Basic
        if (Hero_Class_Info.eClass.Advance == m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
            FxLVL = 1;
        else if (Hero_Class_Info.eClass.Super == m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
            FxLVL = 2;
        else if (Hero_Class_Info.eClass.UltimateAdvance <= m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
            FxLVL = 3;

        //Create
        switch (m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
        {
            case Hero_Formula_Info.eType.Ice:
                Fx_UI = Instantiate(IceFXPreabs[FxLVL], FxTrans.transform.position, Quaternion.identity) as GameObject;
                break;

            case Hero_Formula_Info.eType.Fire:
                Fx_UI = Instantiate(FireFXPreabs[FxLVL], FxTrans.transform.position, Quaternion.identity) as GameObject;
                break;

            case Hero_Formula_Info.eType.Electric:
                Fx_UI = Instantiate(ElectricFXPreabs[FxLVL], FxTrans.transform.position, Quaternion.identity) as GameObject;
                break;

            case Hero_Formula_Info.eType.Earth:
                Fx_UI = Instantiate(EarthFXPreabs[FxLVL], FxTrans.transform.position, Quaternion.identity) as GameObject;
                break;
        }

        if (Fx_UI != null)
        {
            Fx_UI.transform.parent = FxTrans.transform;
        }
    }

    void updateSkill()
    {
        if (m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
        {
            label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
            label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
        }
        else
        {
            label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_LeaderSkillDesc_Value.text = string.Empty;
        }

        if (m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null)
        {
            label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
            label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
        }
        else
        {
            label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_TagSkillDesc_Value.text = string.Empty;
        }

        //SpriteSkill Clear
        foreach (SkillPreview var in SkillPreviewList)
        {
            var.sprite_Skill.spriteName = string.Empty;
            var.sprite_Skill.gameObject.SetActive(false);
            var.sprite_Skill_BG.gameObject.SetActive(false);
            var.SkillName = string.Empty;
            var.SkillDesc = string.Empty;
        }

        for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; ++i)
        {
            if (m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo != null)
            {
                if (i >= SkillPreviewList.Count)
                    return;

                SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
                SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);
                SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
                SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp + ")";
                SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
            }
        }
    }

    // 對話框出現的時候偷偷變更HeroInfo, 會把顯示設為nul
    public void UpdateHeroInfo()
    {
        //Begin 
        if (PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>())
            PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();

        // 沒設定HeroInfo
        if (m_heroInfo == null)
        {
            // 隱藏
            PanelRoot.Hide(this);
            return;
        }

        // 卡片等級為0
        if (m_heroInfo.lv == 0)
        {
            // 隱藏
            PanelRoot.Hide(this);
            return;
        }

        // 換角色
        SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);

        updateIconAndProperty();
        updateSkill();
        updateFX();
    }

    private void OnFinished_NoDestroyRenderTarget(UITweener tween)
    {
        Refresh(false);
        PanelRoot.Hide(this);
    }

    public void OnClick_Button_Get()
    {
        if (!UITouchBlocker.TryLock(1.5f))
            return;

        if (null == PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect)
            return;

        if (_onGetInMailBoxCallBack != null)
            _onGetInMailBoxCallBack();

        // 進行動作
        StartCoroutine(Coroutine_GetMail());
    }

    // 進行動作
    private IEnumerator Coroutine_GetMail()
    {
        PanelRoot.Hide<UIPanel_SelectPackage>();
        //destroy
        if (null != Fx_UI)
        {
            DestroyImmediate(Fx_UI);
            Fx_UI = null;
        }

        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

        targetTexture.SetActive(false);

        //SkillPreview OFF
        if (PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>())
            PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();

        DebugEditor.Log("PanelRoot.Get<UIPanel_SelectHero>().CurrentSelect.Card_Index = " + PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect.Card_Index);

        MailManager.instance.GetHero(PanelRoot.Get<UIPanel_SelectPackage>().mail_Index, PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect.Card_Index);

        yield break;
    }

    public void OnClick_Button_Close()
    {
        //destroy
        if (null != Fx_UI)
        {
            DestroyImmediate(Fx_UI);
            Fx_UI = null;
        }

        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

        targetTexture.SetActive(false);

        //SkillPreview OFF
        if (PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>())
            PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();

        PanelRoot.Hide(this);
    }

    void showSpriteSkill(int index)
    {
        if (PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>())
        {
            if (index == PanelRoot.Show<UIPanel_SkillDesc_Gacha_Popup>().SkillNum)
            {
                PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();
                return;
            }
        }

        UIPanel_SkillDesc_Gacha_Popup panel = PanelRoot.Show<UIPanel_SkillDesc_Gacha_Popup>();
        panel.label_Name.text = SkillPreviewList[index - 1].SkillName;
        panel.label_Desc.text = SkillPreviewList[index - 1].SkillDesc;
        panel.SkillNum = index;
    }

    void OnClick_Sprite_Skill_1()
    {
        showSpriteSkill(1);
    }

    void OnClick_Sprite_Skill_2()
    {
        showSpriteSkill(2);
    }

    void OnClick_Sprite_Skill_3()
    {
        showSpriteSkill(3);
    }

    void OnClick_Sprite_Skill_4()
    {
        showSpriteSkill(4);
    }

    int GetEnchantLevelUpExp(int i_EnchantExpInfoIndex, int i_currentEnchant)
    {
        Record_Hero_EnchantExp_Info enchantExpInfo = (Record_Hero_EnchantExp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex);
        if (null != enchantExpInfo)
            return enchantExpInfo.GetEnchantLevelUpExp(i_currentEnchant);
        return 0;
    }

    private void OnClick_Button_HeroDetailInfo()
    {
        if (null == m_heroInfo)
            return;

        PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eHero;
        PanelRoot.Get<UIPanel_Detail>().heroInfo = m_heroInfo;
    }

    void Refresh(bool i_DestroyRenderTarget = true)
    {
        if (i_DestroyRenderTarget)
            SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

        m_heroInfo = null;

        JobNType.SetActive(false);

        classIcon.Refresh();
        typeIcon.Refresh();
        jobIcon.Refresh();

        targetTexture.SetActive(false);

        PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();

        label_LvnName.text = string.Empty;
        label_Type_Value.text = string.Empty;
        label_Hp_Value.text = string.Empty;
        label_Strength_Value.text = string.Empty;
        label_Defense_Value.text = string.Empty;

        foreach (SkillPreview var in SkillPreviewList)
        {
            var.sprite_Skill.spriteName = string.Empty;
            var.sprite_Skill.gameObject.SetActive(false);
            var.sprite_Skill_BG.gameObject.SetActive(false);
            var.SkillName = string.Empty;
            var.SkillDesc = string.Empty;
        }
    }

    public void OnGetItemInMailBoxCallback(on_Callback onGetInMailBoxCallBack = null)
    {
        _onGetInMailBoxCallBack = onGetInMailBoxCallBack;
    }
}
