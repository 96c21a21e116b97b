/*
 * Displays one hero in the growth pocket scroll list and spends the selected pocket's experience
 * on that hero. UpdateInfo fills the icons, level, enchant and experience bar from the assigned
 * HeroInfo, or blanks everything when no hero is set. Clicking the row selects it, clears other
 * selections through the growth pocket panel and asks for confirmation. On Yes,
 * Coroutine_ExpUp_Event predicts the level and experience the pocket will reach, sends them to the
 * server, then animates the result and shows any max-level reward. The fields bConnectServer,
 * bIsMaxLv and the reward amounts carry the server outcome from Coroutine_P_CHARACTER_EXPPOCKET_U
 * back to that coroutine, so the server call must finish before they are read.
 */
using UnityEngine;
using System.Collections;
using GameKernel;
using WebCommon;
using System.Collections.Generic;

public class UIItemGrowthPocket : cUIScrollListBase {

    /// <summary>
    /// Number of decimal places kept in the percentage labels; the scale factor is 10^1 = 10, so a
    /// percentage is truncated, not rounded, to one decimal.
    /// </summary>
    private const int i_Decimalpoint = 1;

    public UITextureFromAssetBundle sprite_Item;
    public UITextureFromAssetBundle sprite_Frame;
    public UITypeIcon typeIcon;
    public UIClassIcon classIcon;

    public UILabel label_Name;
    public UILabel label_LV;
    public UILabel label_add;
    public GameObject sprite_Select;
    public GameObject sprite_new;
    public GameObject sprite_event;

    // New Exp Show
    public UILabel label_Exp_max;
    public UILabel label_Exp_current;
    public UILabel label_Exp_percent;
    public UISlider Progress_Exp_current;
    /// <summary>
    /// Hero shown by this row; null means an empty slot, which UpdateInfo draws blank.
    /// </summary>
    private HeroInfo m_heroInfo;
    public bool isCheck = false;

    /// <summary>
    /// Pocket button taken from the growth pocket panel on click; the confirmation text, the
    /// prediction and the server request all read it, so every path after OnClick_Select_Hero
    /// assumes it is set.
    /// </summary>
    private UIButton_GrowthPocket selectedButton = null;

    public GameObject FxTrans;
    public GameObject LevelUp_UIFxPrefab;

    /// <summary>
    /// Only stores the hero; UpdateInfo must be called afterwards for the row to show it.
    /// </summary>
    public HeroInfo Hero_Information
    {
        set
        {
            m_heroInfo = value;
        }
        get
        {
            return m_heroInfo;
        }
    }

    /// <summary>
    /// Drops the references to scene objects and the hero after the base cleanup, so the destroyed
    /// row holds nothing.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        sprite_Item         = null;
        sprite_Frame        = null;
        typeIcon            = null;
        classIcon           = null;
        label_Name          = null;
        label_LV            = null;
        label_add           = null;
        sprite_Select       = null;
        sprite_new          = null;
        sprite_event        = null;
        label_Exp_max       = null;
        label_Exp_current   = null;
        label_Exp_percent   = null;
        Progress_Exp_current= null;
        FxTrans             = null;
        LevelUp_UIFxPrefab  = null;
        m_heroInfo          = null;
        selectedButton      = null;		
    }

    public void UpdateInfo()
    {
        // Empty slot: hides the icons and the bar and clears the text, then returns before any
        // m_heroInfo field is read.
        if (null == m_heroInfo)
        {
            sprite_Item.spriteName = "000";
            typeIcon.gameObject.SetActive(false);
            classIcon.gameObject.SetActive(false);
            label_Name.text = string.Empty;
            label_LV.text = string.Empty;
            label_add.text = string.Empty;
            sprite_Select.SetActive(false);
            sprite_new.SetActive(false);
            sprite_event.SetActive(false);
            label_Exp_current.text = string.Empty;
            label_Exp_max.text = string.Empty;
            label_Exp_percent.text = string.Empty;
            Progress_Exp_current.gameObject.SetActive(false);
            return;
        }

        typeIcon.gameObject.SetActive(true);
        classIcon.gameObject.SetActive(true);
        Progress_Exp_current.gameObject.SetActive(true);
        typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
        sprite_Frame.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
        sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
        label_Name.text = m_heroInfo.Name;
        label_LV.text = "Lv." + m_heroInfo.lv;
        // The level label turns purple once the hero has any transcend step, and yellow otherwise.
        if (0 < (int)m_heroInfo.transcend_Step)
        {
            label_LV.color = Player_Info.color_pupple;
        }
        else
        {
            label_LV.color = Player_Info.color_yellow;
        }
        

        // The enchant suffix appears only for a positive enchant level; for example, 3 shows "+3".
        if (0 < (int)m_heroInfo.enchant_lv)
        {
            label_add.text = "+" + m_heroInfo.enchant_lv.ToString();
        }
        else
        {
            label_add.text = string.Empty;
        }

        Update_Item_Event();
        Update_Item_New();
        
        sprite_Select.SetActive(m_heroInfo.choiced);

        // At the level cap there is no next level, so the bar shows the requirement of the level
        // below (lv - 1) as both current and max, with a full slider and the completion text.
        if ((int)m_heroInfo.lv == m_heroInfo.Total_LvMax)
        {
            int iMaxExp = 0;
            Player_Info.instance.GetLevelUpExp((int)m_heroInfo.lv - 1, m_heroInfo.ExpInfoIndex, out iMaxExp);
            label_Exp_current.text = iMaxExp.ToString();
            label_Exp_max.text = string.Format("/ {0} EXP", iMaxExp);
            label_Exp_percent.text = LocaleString.Find("Common.LvMaxComplete");
            Progress_Exp_current.sliderValue = 1;
        }
        else
        {
            int iMaxExp = 0;
            Player_Info.instance.GetLevelUpExp((int)m_heroInfo.lv, m_heroInfo.ExpInfoIndex, out iMaxExp);
            label_Exp_current.text = m_heroInfo.exp.ToString();
            label_Exp_max.text = string.Format("/ {0} EXP", iMaxExp);

            // A zero requirement and zero experience both leave the bar empty, which also avoids
            // dividing by zero.
            if (iMaxExp == 0)
            {
                Progress_Exp_current.sliderValue = 0f;
            }
            else
            {
                if ((int)m_heroInfo.exp == 0)
                {
                    Progress_Exp_current.sliderValue = 0f;
                }
                else
                {
                    float maxat = (float)iMaxExp;
                    float exp = (float)(int)m_heroInfo.exp;
                    Progress_Exp_current.sliderValue = exp / maxat;
                }
            }

            // Truncates the fill to one decimal: 0.66666 gives 66.666, times 10 is 666.66, cast to
            // int is 666, divided by 10 is 66.6, shown as "66.6%".
            float fpercent = Progress_Exp_current.sliderValue * 100;
            float fFixPercent = (int)(fpercent * Mathf.Pow(10f, (float)i_Decimalpoint)) / Mathf.Pow(10f, (float)i_Decimalpoint);
            label_Exp_percent.text = fFixPercent.ToString() + "%";
        }
    }

    //강화도우미 사용여부 메세지 박스
    void ExpUp_Event_YesNo_Panel()
    {
        // The new marker is cleared first, so viewing the hero counts even when no dialog follows.
        // No dialog appears at the level cap or when the pocket holds no experience, and in those
        // cases the row stays selected.
        int CurrentPocketExp = selectedButton.Growth_Pocket_Current_Exp_Max;
        
        if (m_heroInfo.new_hero)
        {
            m_heroInfo.new_hero = false;
            Update_Item_New();
        }

        if (m_heroInfo.Total_LvMax == (int)m_heroInfo.lv || CurrentPocketExp == 0)
        {
            return;
        }
        // Fills the localized question by replacing {0} with the pocket button name, {1} with the
        // hero class and {2} with the hero name. Yes starts the experience-up coroutine and No
        // deselects the row.
        string ask = LocaleString.Find("Shop.GrowthPocket.AskExpUp");        
        ask = ask.Replace("{0}", selectedButton.ButtonName);
        ask = ask.Replace("{1}", m_heroInfo.Class.ToString());
        ask = ask.Replace("{2}", m_heroInfo.Name);
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(ask, ExpUp_Event_Yes, ExpUp_Event_No, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
    }

    /// <summary>
    /// Cancelling only unselects the row; no experience is spent.
    /// </summary>
    void ExpUp_Event_No()
    {
        m_heroInfo.choiced = false;
        sprite_Select.SetActive(m_heroInfo.choiced);
    }

    void ExpUp_Event_Yes()
    {
        StartCoroutine(Coroutine_ExpUp_Event());
    }

    /// <summary>
    /// Set by the server coroutine on a successful call and reset at the end of
    /// Coroutine_ExpUp_Event; it decides whether the level-up display and the reward run.
    /// </summary>
    bool bConnectServer = false;
    bool bIsMaxLv;
    /// <summary>
    /// Reward the server granted at max level, computed as the server total minus the player's
    /// total before that total is applied.
    /// </summary>
    uint reward_Gem;
    long reward_Gold;
    /// <summary>
    /// The server's new gold and gem totals, written to Player_Info only after the max-level pause
    /// in Coroutine_ExpUp_Event.
    /// </summary>
    private long l_Gold;
    private uint i_Gem;

    IEnumerator Coroutine_ExpUp_Event()
    {
        // Touch input is blocked for the whole sequence, and each exit path below turns it back
        // on.
        Player_Info.instance.useTouch(false);   
        int ExpectationLv = (int)m_heroInfo.lv;
        int ExpectationExp = (int)m_heroInfo.exp;
        int iCurrentPocketExp = selectedButton.Growth_Pocket_Current_Exp_Max;
        int iLevelUpExp = 0;

        // Stops early when the current level has no requirement or the hero is already capped,
        // since there is nothing to spend the experience on.
        Player_Info.instance.GetLevelUpExp(ExpectationLv, m_heroInfo.ExpInfoIndex, out iLevelUpExp);
        if (0 == iLevelUpExp) 
        {
            Player_Info.instance.useTouch(true);   
            yield break;
        }
        if (m_heroInfo.Total_LvMax == (int)m_heroInfo.lv)
        {
            Player_Info.instance.useTouch(true);   
            yield break;
        }

        // Predicts spending the pocket level by level. Example: a hero at lv 5 with 30 exp and 150
        // in the pocket, where lv 5 needs 100 and lv 6 needs 120. The first pass needs 70, leaving
        // 80 in the pocket and the hero at lv 6 with 0 exp. The second pass needs 120, which is
        // more than 80, so the hero ends at lv 6 with 80 exp and 0 left in the pocket.
        while (0 < iCurrentPocketExp)            
        {
            //남은 경험치에 필요한 레벨업 경험치를 뺀다.
            Player_Info.instance.GetLevelUpExp(ExpectationLv, m_heroInfo.ExpInfoIndex, out iLevelUpExp);
            if (0 >= iLevelUpExp) 
            {
                break;  
            }
            // Requirement minus the experience already held at this level; ExpectationExp is
            // zeroed after each full level, so later levels need their whole requirement.
            iLevelUpExp -= ExpectationExp;
            if (0 <= iCurrentPocketExp - iLevelUpExp)
            {                
                iCurrentPocketExp -= iLevelUpExp;

                ExpectationExp = 0;
                ExpectationLv++;
            }
            else
            {                
                ExpectationExp = iCurrentPocketExp + ExpectationExp;
                iCurrentPocketExp = 0;

                //모든 경험치 소진
                break;
            }

            //최대 레벨 도달
            if(ExpectationLv == m_heroInfo.Total_LvMax)
            {
                // On reaching the cap the loop stops, and any pocket experience still left stays
                // in iCurrentPocketExp as the remainder sent to the server.
                ExpectationExp = iLevelUpExp;
                break;
            }
        }

        // At the cap, the reported experience is the full requirement of the level below, which
        // matches how UpdateInfo draws a capped hero; otherwise iLevelUpExp becomes the
        // requirement of the predicted level, for use in the animation.
        if(ExpectationLv == m_heroInfo.Total_LvMax)
        {
            Player_Info.instance.GetLevelUpExp(ExpectationLv - 1, m_heroInfo.ExpInfoIndex, out iLevelUpExp);
            ExpectationExp = iLevelUpExp;
        }
        else
        {
            Player_Info.instance.GetLevelUpExp(ExpectationLv, m_heroInfo.ExpInfoIndex, out iLevelUpExp);
        }

        //레벨업 이전레벨
        int iprevLv = (int)m_heroInfo.lv;

        // The loading locker is disposed when the server coroutine finishes and control leaves
        // this block, before any result is shown.
        using (new UISyncLoadingLocker())
        {
            yield return StartCoroutine(Coroutine_P_CHARACTER_EXPPOCKET_U(ExpectationLv, ExpectationExp, iCurrentPocketExp));
        }
        // Only a successful call updated m_heroInfo; the animation compares the level saved before
        // the call with the level returned by the server.
        if (true == bConnectServer)
        {
            yield return StartCoroutine(Coroutine_LevelUpEvent(iprevLv, (int)m_heroInfo.lv, (int)m_heroInfo.exp, iLevelUpExp));

            // If the hero is in the current party, the main window refreshes its hero name; break
            // stops after the first match.
            foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> it in Player_Info.instance.CurrentPartyList)
            {
                if (it.Value.char_no == m_heroInfo.char_no)
                {
                    PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateHeroName();
                    break;
                }
            }

            m_heroInfo.choiced = false;
            sprite_Select.SetActive(m_heroInfo.choiced);
            //최대 레벨 도달
            string msg = null;
            // Max-level reward: after a one-second pause the server totals become the player's
            // gold and gem. A notice names the gold reward if it is positive, else the gem reward;
            // no notice appears when neither is positive.
            if (bIsMaxLv)
            {
                yield return new WaitForSeconds(1f);
                Player_Info.instance.Gold = l_Gold;
                Player_Info.instance.Gem = i_Gem;

                if (0 < reward_Gold)
                {
                    msg = string.Format(LocaleString.Find("Shop.GrowthPocket.AchieveMaxLv.Gold"), m_heroInfo.Class, reward_Gold);
                }
                else if (0 < reward_Gem)
                {
                    msg = string.Format(LocaleString.Find("Shop.GrowthPocket.AchieveMaxLv.Gem"), m_heroInfo.Class, reward_Gem);
                }

                if (null != msg)
                {
                    PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(msg, null, true);
                }
            }
            // The shared results are reset so that a later use does not read this call's outcome.
            bConnectServer = false;
            l_Gold = 0;
            i_Gem = 0;
        }
        Player_Info.instance.useTouch(true);
    }

    /// <summary>
    /// Updates the row after the server call. A looping beep starts, and then a level gain or an
    /// unchanged level replaces it with a success sound. The level-up effect is spawned under
    /// FxTrans on a level gain or at the cap, and a capped hero shows the completed state. A lower
    /// level only stops the sound.
    /// </summary>
    IEnumerator Coroutine_LevelUpEvent(int i_preLv, int i_curLv, int i_curExp, int i_curExpMax)
    {
        float percent = 0f;
        float fCur = 0f;
        float fFixPercent = 0f;

        AudioManager.instance.Play(eFindSoundList.eSoundListFindGenealogy, "beep_score_repeat", true);

        if (i_preLv < i_curLv)
        {
            label_LV.text = string.Format("Lv.{0}", i_curLv);
            if (i_curLv == m_heroInfo.Total_LvMax)
            {
                Progress_Exp_current.sliderValue = 1f;
                label_Exp_percent.text = LocaleString.Find("Common.LvMaxComplete");
                AudioManager.instance.Stop(eFindSoundList.eSoundListFindGenealogy);
                AudioManager.instance.PlayOneShot(eFindSoundList.eSoundListFindGenealogy, "enchant_success_normal", true);
                GameObject fxlv = Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
                fxlv.transform.parent = FxTrans.transform;
                label_Exp_current.text = string.Format("{0}", i_curExpMax); ;
                label_Exp_max.text = string.Format("/ {0} EXP", i_curExpMax);
                yield break;
            }

            // A zero requirement fills the bar and a requirement of -1 leaves it at 0; otherwise
            // the fill is experience over requirement. For example, 80 of 120 gives 0.666 and the
            // label 66.6%.
            if (i_curExpMax == 0)
            {
                fCur = 1f;
                percent = 100f;
            }
            else if (i_curExpMax != -1f)
            {
                fCur = (float)i_curExp / (float)i_curExpMax;
                percent = fCur * 100f;
            }

            Progress_Exp_current.sliderValue = fCur;
            percent = fCur * 100f;
            fFixPercent = (int)(percent * Mathf.Pow(10f, (float)i_Decimalpoint)) / Mathf.Pow(10f, (float)i_Decimalpoint);
            label_Exp_percent.text = fFixPercent + "%";
            label_Exp_current.text = string.Format("{0}", i_curExp);
            label_Exp_max.text = string.Format("/ {0} EXP", i_curExpMax);
            AudioManager.instance.Stop(eFindSoundList.eSoundListFindGenealogy);
            AudioManager.instance.PlayOneShot(eFindSoundList.eSoundListFindGenealogy, "enchant_success_normal", true);
            GameObject fx = Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
            fx.transform.parent = FxTrans.transform;
        }
        else if (i_preLv == i_curLv)
        {
            if (i_curLv == m_heroInfo.Total_LvMax)
            {
                Progress_Exp_current.sliderValue = 1f;
                label_Exp_percent.text = LocaleString.Find("Common.LvMaxComplete");
                AudioManager.instance.Stop(eFindSoundList.eSoundListFindGenealogy);
                AudioManager.instance.PlayOneShot(eFindSoundList.eSoundListFindGenealogy, "enchant_success_normal", true);
                GameObject fxlv = Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
                fxlv.transform.parent = FxTrans.transform;
                label_Exp_current.text = string.Format("{0}", i_curExpMax); ;
                label_Exp_max.text = string.Format("/ {0} EXP", i_curExpMax);
                yield break;
            }

            if (i_curExpMax == 0)
            {
                fCur = 1f;
                percent = 100f;
            }
            else if (i_curExpMax != -1f)
            {
                fCur = (float)i_curExp / (float)i_curExpMax;
                percent = fCur * 100f;
            }

            Progress_Exp_current.sliderValue = fCur;
            percent = fCur * 100f;
            fFixPercent = (int)(percent * Mathf.Pow(10f, (float)i_Decimalpoint)) / Mathf.Pow(10f, (float)i_Decimalpoint);
            label_Exp_percent.text = fFixPercent + "%";
            label_Exp_current.text = string.Format("{0}", i_curExp);
            label_Exp_max.text = string.Format("/ {0} EXP", i_curExpMax);
            AudioManager.instance.Stop(eFindSoundList.eSoundListFindGenealogy);
            AudioManager.instance.PlayOneShot(eFindSoundList.eSoundListFindGenealogy, "enchant_success_normal", true);
        }
        else
        {
            AudioManager.instance.Stop(eFindSoundList.eSoundListFindGenealogy);
        }
    }

    /// <summary>
    /// i_total_Add_Exp is what the pocket gave: its current amount minus the predicted remainder,
    /// for example 150 - 0 = 150.
    /// </summary>
    IEnumerator Coroutine_P_CHARACTER_EXPPOCKET_U(int i_curLv, int i_curExp, int i_reaminExp)
    {
        int i_CurrentPocketExp = selectedButton.Growth_Pocket_Current_Exp_Max;
        int i_total_Add_Exp = i_CurrentPocketExp - i_reaminExp;        

        // A capped hero skips the request and leaves bConnectServer false, so nothing is shown
        // afterwards.
        if (m_heroInfo.Total_LvMax == (int)m_heroInfo.lv)
        {
            bConnectServer = false;

            Player_Info.instance.useTouch(true);
            yield break;
        }

        // Builds the encrypted service call; the header value is set on the service before the
        // request, and the begin/end raw game methods carry the encrypted input and output.
        WebServiceFacade<Game> c = new WebServiceFacade<Game>();
        c.Service.EShdValue = CryptoFacade._header;

        CryptoFacade.serviceMethod<o_character_exppocket_u, i_character_exppocket_u> EncryptCallService = c.Service.P_CHARACTER_EXPPOCKET_U;
        CryptoFacade.encryptServiceMethod beginEncrypt   = c.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd dncryptEnd  = c.Service.EndSP_CALL_RAW_GAME;

        // The request sends the hero's current level and experience, the predicted end values and
        // the amount taken from the pocket.
        var input = new i_character_exppocket_u()
        {
            i_user_no       = Player_Info.instance.User_no,
            i_pocket_index  = (int)selectedButton.GrowthIndex,
            i_char_no       = m_heroInfo.char_no,
            i_char_index    = (int)m_heroInfo.index,

            i_char_level_start  = (int)m_heroInfo.lv,
            i_char_exp_start    = (int)m_heroInfo.exp,
            i_char_level_end    = i_curLv,
            i_char_exp_end      = i_curExp,

            i_enchant_level2    = (byte)m_heroInfo.transcend_Step.Value,
            i_add_exp           = i_total_Add_Exp
        };

        var arEncrypt = CryptoFacade.EncryptCallServiceEx(c, EncryptCallService, beginEncrypt, dncryptEnd, input);
        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        // Any non-zero result is an error: touch is restored here, the shared error handler runs,
        // and bConnectServer stays false.
        if (0 != output.o_result)
        {
            bConnectServer = false;
            Player_Info.instance.useTouch(true);    // 로딩체크함께
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        bConnectServer = true;
        // Results apply only when the server answers for this hero; bConnectServer is already
        // true, so the display still runs if the numbers differ.
        if (m_heroInfo.char_no == output.o_char_no)
        {
            // 레벨, 경험치 갱신
            m_heroInfo.lv = (SecureInt)output.o_char_level_e;
            m_heroInfo.exp = (SecureInt)output.o_char_exp_e;
            bIsMaxLv = output.o_default_max_level_reward;
            // The reward is the server's new total minus the player's current total, computed now
            // because the totals are assigned to the player only later.
            reward_Gold = output.o_cur_total_gold - Player_Info.instance.Gold;
            reward_Gem = (uint)output.o_cur_total_gem - Player_Info.instance.Gem;
            l_Gold = output.o_cur_total_gold;
            i_Gem = (uint)output.o_cur_total_gem;

            // 이성의 꽃 경험치 갱신
            selectedButton.UseTheExp(output.o_remaining_pocket);

            // 공식 갱신
            m_heroInfo.CreateFormula();
        }
    }    

    private void OnClick_Select_Hero()
    {
        // Ignores clicks inside a 0.4 second lock window and while a confirm panel is open.
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        if (PanelRoot.Contains<UIPanel_Message_Confirm>())
        {
            return;
        }

        // Reads the pocket selected in the growth pocket panel; without a selected pocket the
        // click does nothing.
        if (PanelRoot.Contains<UIPanel_GrowthPocket>())
		{
			selectedButton = PanelRoot.Get<UIPanel_GrowthPocket>().GetSelectedButton();
		}

        if (null == selectedButton)
            return;
        
        // Selecting a row first clears every other chosen hero, so only one row is chosen at a
        // time, and then asks for confirmation; clicking a selected row just unselects it.
        if (false == sprite_Select.activeSelf)
        {
            PanelRoot.Get<UIPanel_GrowthPocket>().ClearAllChoicedHeroList();

            m_heroInfo.choiced = true;
            sprite_Select.SetActive(m_heroInfo.choiced);

            //강화도우미 사용여부 메세지 박스
            ExpUp_Event_YesNo_Panel();
        }
        else
        {
            m_heroInfo.choiced = false;
            sprite_Select.SetActive(m_heroInfo.choiced);
        }
    }

    /// <summary>
    /// Shows the new marker only while the hero is flagged new, calling SetActive only when the
    /// state changes.
    /// </summary>
    void Update_Item_New()
    {
        if (null == m_heroInfo)
            return;

        if (m_heroInfo.new_hero)
        {
            if (false == sprite_new.activeSelf)
            {
                sprite_new.SetActive(true);
            }
        }
        else
        {
            if (true == sprite_new.activeSelf)
            {
                sprite_new.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the event marker when the hero has a non-zero event skill. It reads m_heroInfo without
    /// a null check, so it depends on the guard in UpdateInfo.
    /// </summary>
    void Update_Item_Event()
    {        
        if (0 != (int)m_heroInfo.event_skill)
        {	
			if (null != sprite_event)
			{
				sprite_event.SetActive(true);
			}
        }
        else
        {
			if (null != sprite_event)
			{
				sprite_event.SetActive(false);
			}
        }
    }

}
