/*
 * Shows the hero a soul stone gacha rolled, with its icons, stats, skills, a rendered avatar and
 * an element effect, and lets the player keep it, pay gems to roll again or change which offered
 * hero to take. Setting heroInfo fills the whole panel, reading the retry price from the
 * UIPanel_SoulStoneSelectGacha panel. That panel must be registered, because the result popup
 * reads its NewHeroInfo, SoulStoneNewHeroList and retry price. Keeping the hero sends choiceNum to
 * the server in a coroutine that creates the local HeroInfo and then calls Close. Close and the
 * retry path each undo what Start and UpdateHeroInfo set up: lights, avatar, effects and disabled
 * undo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStone_Result_Select_Popup", "Anchor_Center")]
public class UIPanel_SoulStone_Result_Select_Popup : MonoBehaviour
{
    public UILabel label_LvnName = null;
    public UILabel label_HeroViewStrengthen = null;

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

    public UILabel MaxLV_Value = null;

    /// <summary>
    /// Icon widgets filled from the hero record in updateIconAndProperty; the class icon is always
    /// set with a second argument of 0.
    /// </summary>
    public UIClassIcon classIcon = null;
    public UITypeIcon typeIcon = null;
    public UIJobIcon jobIcon = null;

    public GameObject JobNType;
    public GameObject FxTrans;
    /// <summary>
    /// Prefab spawned once in Start under FxTrans; unlike Fx_UI it is not kept in a field, so
    /// nothing in this class destroys it.
    /// </summary>
    public GameObject FxPrefab;

    public GameObject FxTrans_2;
    /// <summary>
    /// Slots for the hero's skills, matched by position: HeroSkillList[i] goes to slot i, and the
    /// 1-based index of showSpriteSkill maps to slot index - 1.
    /// </summary>
    public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();

    /// <summary>
    /// Each element list is indexed by the class-based index chosen in updateFX, so every list
    /// needs entries up to the index that class can produce, at most 3.
    /// </summary>
    public List<GameObject> IceFXPreabs = new List<GameObject>();
    public List<GameObject> FireFXPreabs = new List<GameObject>();
    public List<GameObject> ElectricFXPreabs = new List<GameObject>();
    public List<GameObject> EarthFXPreabs = new List<GameObject>();
    
    public GameObject Button_ok;
    
    public GameObject Button_RetryByGem;//gem
    public UILabel Label_Price;
    
    /// <summary>
    /// The element effect currently shown; it is destroyed before a new one is made and on Close or
    /// retry, so at most one exists at a time.
    /// </summary>
    GameObject Fx_UI;

    /// <summary>
    /// Object showing the render-target avatar; it is switched on whenever hero info is shown and
    /// off when the avatar is destroyed.
    /// </summary>
    public GameObject targetTexture = null;
    HeroInfo m_heroInfo = null;

    /// <summary>
    /// Book items showing the heroes offered for the choice; only the first
    /// SoulStoneNewHeroList.Count of them are made active.
    /// </summary>
    [SerializeField]List<UIItem_Book> evolutionHeroList = new List<UIItem_Book>();

    /// <summary>
    /// Set together with choiceNum in UpdateSelectHeroList; onExit compares the two to tell whether
    /// the player changed the choice.
    /// </summary>
    int saveChoiceNum = 0;//진화 선택 저장
    int choiceNum = 0;//진화 선택
    bool noMoreReTrySoulStoneGachaHero = false;
    bool bSelectHero = false;

    /// <summary>
    /// Assigning a hero redraws the panel at once through UpdateHeroInfo; assigning null only
    /// stores it and leaves the old display.
    /// </summary>
    public HeroInfo heroInfo
    {
        set
        {
            m_heroInfo = value;
            UpdateHeroInfo();
        }
        get
        {
            return m_heroInfo;
        }
    }
    public int ChoiceNum
    {
        set
        {
            choiceNum = value;
        }
        get
        {
            return choiceNum;
        }
    }
    public bool NoMoreReTrySoulStoneGachaHero
    {
        set
        {
            noMoreReTrySoulStoneGachaHero = value;
        }
        get
        {
            return noMoreReTrySoulStoneGachaHero;
        }
    }

    /// <summary>
    /// Registers with PanelRoot so other panels can reach this one through PanelRoot.Get and Show.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register<UIPanel_SoulStone_Result_Select_Popup>(this);
    }

    void OnDestroy()
    {
        label_LvnName = null;
        label_HeroViewStrengthen = null;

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

        classIcon = null;
        typeIcon = null;
        jobIcon = null;

        JobNType = null;
        FxTrans = null;
        FxPrefab = null;
        FxTrans_2 = null;

        Button_ok = null;
        Button_RetryByGem = null;
        Label_Price = null;

        SkillPreviewList = null;
        IceFXPreabs = null;
        FireFXPreabs = null;
        ElectricFXPreabs = null;
        EarthFXPreabs = null;
        Fx_UI = null;
        targetTexture = null;
        evolutionHeroList = null;

        m_heroInfo = null;
    }

    /// <summary>
    /// If the choice still equals the one saved when the list was built, the panel only closes;
    /// otherwise the new choice goes to the server first, and that coroutine closes the panel on
    /// success.
    /// </summary>
    void onExit()
    {
        if (choiceNum == saveChoiceNum)
            Close();
        else
            StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U());
    }

    /// <summary>
    /// Undo is switched off while the popup is up; Close and OnRetrySelectSoulStone switch it back
    /// on.
    /// </summary>
    void Start()
    {
        UndoRoot.UndoEnable = false;
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
        // The result effect is placed at FxTrans and then parented to it, so it moves and is
        // hidden with that transform.
        GameObject resultFX = GameObject.Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        resultFX.transform.parent = FxTrans.transform;

        AudioManager.instance.PlayOneShot(2, "enchant_success_good", true);
    }

    /// <summary>
    /// Redraws everything from m_heroInfo; a hero-skill description popup left open from a previous
    /// hero is hidden first so it cannot show stale text.
    /// </summary>
    void UpdateHeroInfo()
    {
        if (m_heroInfo == null)
            return;

        if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>())
            PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();

        SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
        targetTexture.SetActive(true);


        // The retry price comes from the gacha panel's store list, so the label always matches the
        // price that OnClick_Button_RetryByGem checks against.
        int ReTryGemStone = PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().storeSoulStoneHeroList.ReTryGemStone;
        if (noMoreReTrySoulStoneGachaHero)
        {
            Button_RetryByGem.SetActive(false);
            // With the retry button hidden, the OK button is moved to x = 0, keeping its y and z,
            // so it sits alone in the centre.
            Button_ok.transform.localPosition = new Vector3(0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);
        }
        else
        {
            Button_RetryByGem.SetActive(true);
            Label_Price.text = ReTryGemStone.ToString();
        }

        // The three updates are independent of each other; all of them read m_heroInfo, which the
        // null check above guarantees.
        updateIconAndProperty();
        updateSkill();
        updateFX();
    }

    private void updateIconAndProperty()
    {
        JobNType.SetActive(true);
        targetTexture.SetActive(true);


        classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, 0);

        typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;

        label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;

        // The level is wrapped in NGUI colour tags, so for example level 5 renders "Lv.5" in
        // yellow before the hero name.
        label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv + "[-] " + m_heroInfo.Name;
        label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;

        // The enhancement label shows "+3" for enchant level 3 and is blanked for level 0 or
        // below.
        if (0 < m_heroInfo.enchant_lv)
            label_HeroViewStrengthen.text = "+" + m_heroInfo.enchant_lv;
        else
            label_HeroViewStrengthen.text = string.Empty;

        label_Hp_Value.text = m_heroInfo.HpMax.ToString();

        label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
        label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
        label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
        label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();

        MaxLV_Value.text = "Lv." + m_heroInfo.LvMax;
    }

    /// <summary>
    /// Rebuilds the element effect: the hero class picks an index and the hero type picks the
    /// prefab list.
    /// </summary>
    private void updateFX()
    {
        if (null != Fx_UI)
        {
            GameObject.DestroyImmediate(Fx_UI);
            Fx_UI = null;
        }

        // Index 0 is used for any class that matches none of the tests below; every class ordered
        // at or after ReflesRecover in the enum shares index 3.
        int headAdress = 0;
        if (m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Hero_Desc_Info.eClass.SpAttackUp)
            headAdress = 1;
        else if (m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Hero_Desc_Info.eClass.SpDefenceUp)
            headAdress = 2;
        else if (m_heroInfo.recordHeroInfo.HeroDescInfo.Class >= Hero_Desc_Info.eClass.ReflesRecover)
            headAdress = 3;
        
        // A type outside the four listed leaves Fx_UI null, so no effect is shown and the
        // parenting step below is skipped.
        switch (m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
        {
            case Hero_Formula_Info.eType.Ice:
                // Example: a Fire hero of class SpDefenceUp gets index 2 and spawns
                // FireFXPreabs[2] at FxTrans_2.
                Fx_UI = GameObject.Instantiate(IceFXPreabs[headAdress], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;
            case Hero_Formula_Info.eType.Fire:
                Fx_UI = GameObject.Instantiate(FireFXPreabs[headAdress], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;
            case Hero_Formula_Info.eType.Electric:
                Fx_UI = GameObject.Instantiate(ElectricFXPreabs[headAdress], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;
            case Hero_Formula_Info.eType.Earth:
                Fx_UI = GameObject.Instantiate(EarthFXPreabs[headAdress], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;

        }
        if (null != Fx_UI)
            Fx_UI.transform.parent = FxTrans_2.transform;
    }

    /// <summary>
    /// Fills the leader and tag skill labels, then resets every preview slot and re-fills it from
    /// the hero's skill list.
    /// </summary>
    private void updateSkill()
    {
        if (null != m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo)
        {
            label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
            label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
        }
        else
        {
            // A missing leader skill shows the localized "no have" text in red through NGUI colour
            // tags.
            label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_LeaderSkillDesc_Value.text = string.Empty;
        }

        // Like the leader skill, a missing tag skill shows the "no have" text and an empty
        // description.
        if (null != m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo)
        {
            label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
            label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
        }
        else
        {
            label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_TagSkillDesc_Value.text = string.Empty;
        }

        // All slots are cleared and hidden first, so slots left over from a hero with more skills
        // do not keep old icons or text.
        foreach (SkillPreview sp in SkillPreviewList)
        {
            sp.sprite_Skill.spriteName = string.Empty;
            sp.sprite_Skill.gameObject.SetActive(false);
            sp.sprite_Skill_BG.gameObject.SetActive(false);

            sp.SkillName = string.Empty;
            sp.SkillDesc = string.Empty;
        }

        // A skill with no record leaves its slot hidden but keeps later skills in their own slots,
        // since the slot index follows the skill index.
        for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; i++)
        {
            if (null != m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo)
            {
                // Returns at the first recorded skill that has no slot, so any later skills are
                // not shown.
                if (SkillPreviewList.Count <= i)
                    return;

                SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
                SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);

                SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
                // The name carries the MP cost, for example a skill needing 30 MP shows its name
                // followed by "(" + localized RequireMp text + ":30)".
                SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")";
                SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
            }
        }
    }

    /// <summary>
    /// Toggles the skill-description popup: clicking the skill already on display hides it, and any
    /// other click fills it from slot index - 1 and records index as SkillNum.
    /// </summary>
    void showSpriteSkill(int index)
    {
        if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>())
        {
            if (index == PanelRoot.Show<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>().SkillNum)
            {
                PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();
                return;
            }
        }

        UIPanel_SkillDesc_SoulStone_Select_Result_Popup skilldesc = PanelRoot.Show<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();
        skilldesc.label_Name.text = SkillPreviewList[index - 1].SkillName;
        skilldesc.label_Desc.text = SkillPreviewList[index - 1].SkillDesc;
        skilldesc.SkillNum = index;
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
    /// <summary>
    /// The 0.4-second touch lock drops repeated taps; the detail panel is switched to hero mode
    /// before it receives the hero.
    /// </summary>
    void OnClick_Button_HeroDetailInfo()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        if (m_heroInfo != null)
        {
            PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eHero;
            PanelRoot.Get<UIPanel_Detail>().heroInfo = m_heroInfo;
        }
    }

    /// <summary>
    /// Keeps the shown hero: the choice request starts, then the gacha panel and this popup are
    /// hidden.
    /// </summary>
    void OnClick_Button_Select()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        // Ignores the click while bSelectHero is set; the coroutine's failure paths and Close
        // clear it.
        if (bSelectHero)//예외처리
            return;

        // StartCoroutine runs the coroutine up to its first yield before returning, so the gacha
        // panel's NewHeroInfo is read before that panel is hidden below.
        StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U());

        if (PanelRoot.Contains<UIPanel_SoulStoneSelectGacha>())
            PanelRoot.Hide<UIPanel_SoulStoneSelectGacha>();

        Player_Info.instance.useTouch(true);
        PanelRoot.Hide(this);
    }

    /// <summary>
    /// Sends the chosen index for the newly rolled hero to the server, then creates the granted
    /// hero locally and closes the panel; touch input is off for the whole call.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U()
    {
        Player_Info.instance.useTouch(false);

        HeroInfo newHero = PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().NewHeroInfo;

        // Without a rolled hero there is nothing to confirm, so input is restored and the
        // coroutine ends before any request.
        if (newHero == null)
        {
            Player_Info.instance.useTouch(true);

            bSelectHero = false;


            yield break;
        }

        // call the webservice method with its results handled in its own method.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        WebServiceFacade<Game> systemService = webFacade;

        CryptoFacade.serviceMethod<o_character_soulstone_gacha_choice_u, i_character_soulstone_gacha_choice_u> proc = webFacade.Service.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U;
        CryptoFacade.encryptServiceMethod begin = webFacade.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd end = webFacade.Service.EndSP_CALL_RAW_GAME;
        // Call the web service

        // 매개변수 전달
        i_character_soulstone_gacha_choice_u input = new i_character_soulstone_gacha_choice_u();
        input.i_user_no = Player_Info.instance.User_no;
        input.i_char_index = (int)newHero.index;
        input.i_char_no = newHero.char_no;
        // choiceNum is narrowed to a byte, so it is sent as one of the offered slot indices, 0 to
        // 255.
        input.i_choice_no = (byte)choiceNum;

        // Encrypts the input, runs the Begin/End raw game call through the given delegates and
        // yields until the wrapped coroutine has the decoded output.
        CoroutineExention.Coroutine<o_character_soulstone_gacha_choice_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_soulstone_gacha_choice_u, i_character_soulstone_gacha_choice_u, Game>(systemService, proc, begin, end, input);
        yield return arEncrypt.coroutine;

        o_character_soulstone_gacha_choice_u output = arEncrypt.Value;

        // Any non-zero result is a server-side failure: input and the selection flag are restored
        // and the output goes to the shared error handler, leaving the panel open.
        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            bSelectHero = false;

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The local hero is built from the server's returned number and index at level 1, not from
        // the rolled hero read before the call.
        CreateHeroDesc desc = new CreateHeroDesc();
        desc.Clear();
        desc.char_no = output.o_char_no;
        desc.char_index = output.o_char_index;
        desc.char_level = 1;

        HeroInfo newHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
        newHeroInfo.new_hero = true;
        // Event skill, level-extension status and shop stat buff are copied onto the new hero so
        // its stats match the player's active bonuses.
        newHeroInfo.event_skill = (GameKernel.SecureInt)(Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHeroInfo.index));
        newHeroInfo.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
        newHeroInfo.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);


        List<int> heroIndexList = new List<int>();

        // The illustration update gets the index only if Table_Hero_Info has a record for it;
        // otherwise an empty array is passed.
        Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_index) as Record_Hero_Info;

        if (recordHeroInfo != null)
            heroIndexList.Add(output.o_char_index);

        yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));

        Player_Info.instance.useTouch(true);
        Close();
    }

    /// <summary>
    /// Tears down the result view and returns to the store: effect, skill popup, the gacha panel
    /// and its new-hero list, avatar and lights, then undo is re-enabled.
    /// </summary>
    void Close()
    {
        if (null != Fx_UI)
        {
            GameObject.DestroyImmediate(Fx_UI);
            Fx_UI = null;
        }

        if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>())
            PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();

        if (PanelRoot.Contains<UIPanel_SoulStoneSelectGacha>())
        {
            // The offered-hero list is cleared before the gacha panel is hidden, so the next roll
            // starts with an empty list.
            PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList.Clear();
            PanelRoot.Hide<UIPanel_SoulStoneSelectGacha>();
        }

        if (PanelRoot.Contains<UIPanel_Store>())
            PanelRoot.Get<UIPanel_Store>().label_SoulStone.text = Player_Info.instance.SoulStone.ToString("#,0");

        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        targetTexture.SetActive(false);

        bSelectHero = false;

        if (PanelRoot.Contains<UIPanel_SoulStoneSelectGacha>())
            PanelRoot.Hide<UIPanel_SoulStoneSelectGacha>();

        UndoRoot.UndoEnable = true;

        PanelRoot.Hide(this);
    }

    /// <summary>
    /// Retry costs ReTryGemStone gems: with too few gems a yes/no dialog offers the gem shop,
    /// otherwise a gem confirmation dialog calls OnRetrySelectSoulStone on yes.
    /// </summary>
    void OnClick_Button_RetryByGem()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        // 겜이 없는지 확인한다.
        int ReTryGemStone = PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().storeSoulStoneHeroList.ReTryGemStone;
        if (Player_Info.instance.Gem < ReTryGemStone)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        string msg = string.Format(LocaleString.Find("Lobby.SoulStoneShop.GachaHero.ReTryWanning"), ReTryGemStone);

        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, ReTryGemStone, OnRetrySelectSoulStone, null, string.Empty, string.Empty);
    }

    /// <summary>
    /// Clears this result's effect, popup, lights and avatar, then asks the gacha panel to roll
    /// once more; the gacha panel and its hero list are left in place.
    /// </summary>
    void OnRetrySelectSoulStone()
    {
        if (null != Fx_UI)
        {
            GameObject.DestroyImmediate(Fx_UI);
            Fx_UI = null;
        }

        if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>())
            PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();

        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        targetTexture.SetActive(false);

        PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().OnGacha_RETRY_OneMore();

        UndoRoot.UndoEnable = true;

        PanelRoot.Hide(this);
    }

    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Hides all book slots, then shows one per offered hero in list order; heroes beyond the slot
    /// count are skipped and each shown hero's choiced flag is reset.
    /// </summary>
    public void UpdateSelectHeroList()
    {
        foreach (UIItem_Book uiBook in evolutionHeroList)
        {
            uiBook.gameObject.SetActive(false);
        }

        int heroCount = 0;

        foreach (HeroInfo heroInfo in PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList)
        {
            if (heroCount < evolutionHeroList.Count)
            {
                evolutionHeroList[heroCount].gameObject.SetActive(true);
                heroInfo.choiced = false;
                evolutionHeroList[heroCount].herobookInfo = heroInfo;
                evolutionHeroList[heroCount].UpdateInfo();
                heroCount++;
            }
        }

        // 선택한거 기억하거나 선택했던거 보여주기
        saveChoiceNum = choiceNum = heroCount - 1;
        evolutionHeroList[choiceNum].herobookInfo.choiced = true;
        evolutionHeroList[choiceNum].Update_Item_Selection();
    }

    /// <summary>
    /// Clears the selection mark on every visible book item, leaving hidden slots untouched.
    /// </summary>
    public void ClearAllChoicedEvolutionNewHeroList()
    {
        foreach (UIItem_Book uiBook in evolutionHeroList)
        {
            if (uiBook.gameObject.activeSelf == true)
            {
                uiBook.herobookInfo.choiced = false;
                uiBook.Update_Item_Selection();
            }
        }
    }
}
