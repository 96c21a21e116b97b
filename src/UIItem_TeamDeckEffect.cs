/*
 * Shows one team deck effect in a list, either as three hero type icons or as three hero
 * portraits, and offers an auto-equip button for hero decks. UpdateInfo picks UpdateType or
 * UpdateHero by DeckType, then calls UpdateActivateTeamDeckInfo, which lists the parties already
 * using this effect and may disable the button. UpdateHero dims heroes that are not available and
 * allows equipping only when at least three slots find an available hero. enableEquip carries that
 * result to OnClick_AutoEquip and RefeshActivateTeamDeckInfo. In total battle team setting, hero
 * availability and the active effect come from TotalBattleManager instead of Player_Info.
 */
using System.Collections.Generic;
using GameKernel;
using System.Text;
using System;
using UnityEngine;

/// <summary>
/// Marked Serializable so the Unity inspector can fill the typeSetList entries with a background
/// and a type sprite.
/// </summary>
[Serializable]
public class TypeSet_TeamEffect
{
    public UISprite bg;
    public UISprite type;
}

/// <summary>
/// Per-slot widgets for one hero entry in teamDeckList.
/// </summary>
[Serializable]
public class HeroSet_TeamEffect
{
    public UITextureFromAssetBundle bg;
    public UITextureFromAssetBundle hero;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
}

public class UIItem_TeamDeckEffect : cUIScrollListBase
{
    public UILabel label_Title;
    public UILabel label_Desc;
    public UILabel label_Desc_Effect;

    public GameObject heroSet;

    public UIButton button_Equip;

    /// <summary>
    /// UpdateHero reads one hero index per entry from a three-element array; UpdateType uses
    /// typeSetList entries 0 to 2.
    /// </summary>
    public List<HeroSet_TeamEffect> teamDeckList = new List<HeroSet_TeamEffect>();

    public GameObject typeSet;

    public List<TypeSet_TeamEffect> typeSetList = new List<TypeSet_TeamEffect>();

    Record_TeamDeckEffect_Info teamDeckEffectInfo;
    public Record_TeamDeckEffect_Info TeamDeckEffectInfo { get { return teamDeckEffectInfo; } set { teamDeckEffectInfo = value; } }

    /// <summary>
    /// Set to true only by UpdateHero when enough heroes are available; type decks leave it false.
    /// </summary>
    bool enableEquip = false;

    public override void OnDestroy()
    {
        base.OnDestroy();
        label_Title = null;
        label_Desc = null;
        label_Desc_Effect = null;
        heroSet = null;
        button_Equip = null;
        typeSet = null;
        teamDeckEffectInfo = null;
    }

    /// <summary>
    /// Resets enableEquip first, so a null record or a type deck leaves auto-equip off.
    /// </summary>
    public void UpdateInfo()
    {
        enableEquip = false;
        if (teamDeckEffectInfo == null)
            return;

        switch (teamDeckEffectInfo.DeckType)
        {
            case Record_TeamDeckEffect_Info.eDeckType.type:
                UpdateType();
                break;
            case Record_TeamDeckEffect_Info.eDeckType.hero:
                UpdateHero();
                break;
        }
        UpdateActivateTeamDeckInfo();
    }

    void UpdateType()
    {
        if (heroSet.activeSelf == true)
            heroSet.SetActive(false);

        label_Title.text = teamDeckEffectInfo.Title;
        // Each party value goes through TypeIconSpriteName to get the type sprite for that slot.
        typeSetList[0].type.spriteName = teamDeckEffectInfo.TypeIconSpriteName(teamDeckEffectInfo.Party_Value_1.Value);
        typeSetList[1].type.spriteName = teamDeckEffectInfo.TypeIconSpriteName(teamDeckEffectInfo.Party_Value_2.Value);
        typeSetList[2].type.spriteName = teamDeckEffectInfo.TypeIconSpriteName(teamDeckEffectInfo.Party_Value_3.Value);

        if (typeSet.activeSelf == false)
            typeSet.SetActive(true);

        label_Desc.text = teamDeckEffectInfo.desc;
    }

    void UpdateHero()
    {
        if (typeSet.activeSelf == true)
            typeSet.SetActive(false);

        label_Title.text = teamDeckEffectInfo.Title;

        // The three party values are hero record indices for slots 0 to 2.
        int[] heroIndex = new int[3] { teamDeckEffectInfo.Party_Value_1.Value, teamDeckEffectInfo.Party_Value_2.Value, teamDeckEffectInfo.Party_Value_3.Value };

        Record_Hero_Info recordHero = null;
        int enableCount = 0;
        for (int index = 0; index < teamDeckList.Count; index++)
        {
            // An index with no hero record gets a fixed placeholder sprite name, and both icons
            // are hidden.
            recordHero = GameDatabase.FindRecord("Table_Hero_Info", heroIndex[index]) as Record_Hero_Info;
            if (recordHero == null)
            {
                teamDeckList[index].hero.spriteName = "000";
                teamDeckList[index].ClassIcon.SetActive(false);
                teamDeckList[index].TypeIcon.SetActive(false);
                continue;
            }

            teamDeckList[index].hero.spriteName = recordHero.HeroDescInfo.SpriteName;

            if (teamDeckList[index].ClassIcon.activeSelf == false)
                teamDeckList[index].ClassIcon.SetActive(true);

            teamDeckList[index].ClassIcon.SetActive(false);

            if (teamDeckList[index].TypeIcon.activeSelf == false)
                teamDeckList[index].TypeIcon.SetActive(true);

            teamDeckList[index].TypeIcon.GetComponent<UITypeIcon>().HeroType = recordHero.HeroFormulaInfo.Type;

            HeroInfo hero = null;
            // In total battle team setting, the hero must be an unused copy from
            // TotalBattleManager; a copy already in use counts as missing.
            if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting)
            {
                hero = TotalBattleManager.instance.FindFirstUnusedSameHeroFromInventory((int)recordHero.Index);
                if (hero != null && TotalBattleManager.instance.IsUsedHero(hero.char_no) == true)
                    hero = null;
            }
            else
            {
                hero = Player_Info.instance.HasFirstSameHeroFromIndex((int)recordHero.Index);
            }

            if (hero == null)
            {
                // Missing heroes are tinted grey, 70/255 on the portrait and 140/255 on the
                // background. Available heroes stay white and count toward enableCount.
                teamDeckList[index].hero.color = new UnityEngine.Color(70f / 255f, 70f / 255f, 70f / 255f);
                teamDeckList[index].bg.color = new UnityEngine.Color(140f / 255f, 140f / 255f, 140f / 255f);
            }
            else
            {
                teamDeckList[index].hero.color = UnityEngine.Color.white;
                teamDeckList[index].bg.color = UnityEngine.Color.white;
                enableCount++;
            }
        }

        // For example, two available heroes out of three leave the button disabled and enableEquip
        // false.
        if (enableCount >= 3)
        {
            enableEquip = true;
            button_Equip.isEnabled = true;
        }
        else
        {
            enableEquip = false;
            button_Equip.isEnabled = false;
        }

        if (heroSet.activeSelf == false)
            heroSet.SetActive(true);

        label_Desc.text = teamDeckEffectInfo.desc;
    }

    // 이미 착용된 아이템 체크 후 다시 표시.
    public void RefeshActivateTeamDeckInfo()
    {
        // Re-enables the button when equipping was allowed, then lets UpdateActivateTeamDeckInfo
        // disable it again wherever this effect is already active.
        if (enableEquip)
            button_Equip.isEnabled = true;

        UpdateActivateTeamDeckInfo();
    }

    // 해당 아이템이 활성화된 덱을 표시.
    void UpdateActivateTeamDeckInfo()
    {
        // Builds a comma-separated list of the localized party names whose effect list contains
        // this effect's Index, followed by the localized active-effect text.
        bool alreadyActivatedCheck = false;
        StringBuilder strBuilder = new StringBuilder();
        List<List<SecureInt>> activePartyList = new List<List<SecureInt>>();
        List<bool> untouchableTeamDeckList = new List<bool>();

        // Ten party slots are read. Slots 0 to 5 map to groups 0 to 5, and slots 6 to 9 skip ahead
        // by 5 to groups 11 to 14. untouchableTeamDeckList marks which slots use this effect.
        for (int i = 0; i < 10; ++i)
        {
            untouchableTeamDeckList.Add(false);

            if (i > 5)
                activePartyList.Add(Player_Info.instance.GetTeamDeckEffectList((Player_Info.ePartyGroup)(i + 5)));
            else
                activePartyList.Add(Player_Info.instance.GetTeamDeckEffectList((Player_Info.ePartyGroup)i));
        }

        for (int i = 0; i < activePartyList.Count; i++)
        {
            if (activePartyList[i] == null)
                continue;

            for (int j = 0; j < activePartyList[i].Count; j++)
            {
                if (activePartyList[i][j].Value != (int)teamDeckEffectInfo.Index)
                    continue;

                // A separator is added before every name after the first.
                if (i != 0)
                {
                    if (alreadyActivatedCheck == true)
                    {
                        strBuilder.Append(", ");
                    }
                }

                alreadyActivatedCheck = true;

                int calIndex = i;
                untouchableTeamDeckList[calIndex] = true;

                // The locale key uses the group number plus one: slot 2 gives "Common.Party3", and
                // slot 6 (group 11) gives "Common.Party12".
                strBuilder.Append(LocaleString.Find(string.Format("Common.Party{0}", (i < 6 ? i : i + 5) + 1)));
            }
        }

        // In total battle team setting, the total battle effect is appended as another entry when
        // it matches this effect.
        if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting)
        {
            if ((int)teamDeckEffectInfo.Index == TotalBattleManager.instance.GetTeamDeckEffectList())
            {
                if (alreadyActivatedCheck == true)
                {
                    strBuilder.Append(", ");
                }

                alreadyActivatedCheck = true;
                strBuilder.Append(LocaleString.Find("TotalBattle.Title"));
            }
        }

        if (alreadyActivatedCheck == true)
        {
            strBuilder.Append(" ");
            strBuilder.Append(LocaleString.Find("Common.ActiveTeamDeckEffect"));
            label_Desc_Effect.text = strBuilder.ToString();

            // For hero decks, the button is disabled when this effect is active on the party being
            // edited. That party is the current mode party when CheckModeParty is true and
            // CurrentPartyGroup otherwise. In total battle, the button is disabled when this is
            // the total battle effect.
            if (teamDeckEffectInfo.DeckType == Record_TeamDeckEffect_Info.eDeckType.hero)
            {
                int calPartyGroup = 0;

                // 영웅의 팀덱 효과는 활성화된 팀을 제외하고 사용 할 수 있다.
                for (int i = 0; i < 10; i++)
                {
                    // Uses the same slot-to-group mapping as above; for example, slot 7 becomes
                    // group 12.
                    calPartyGroup = i;
                    if (i > 5)
                        calPartyGroup += 5;

                    if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting)
                    {
                        if ((int)teamDeckEffectInfo.Index == TotalBattleManager.instance.GetTeamDeckEffectList())
                        {
                            button_Equip.isEnabled = false;
                        }
                    }
                    else
                    {
                        if (calPartyGroup == (int)(!PanelRoot.Get<UIPanel_TeamSetting>().CheckModeParty() ? Player_Info.instance.CurrentPartyGroup : Player_Info.instance.CurrentModePartyGroup)
                            && untouchableTeamDeckList[i] == true)
                        {
                            button_Equip.isEnabled = false;
                        }
                    }
                }
            }
        }
        else
            label_Desc_Effect.text = string.Empty;
    }

    /// <summary>
    /// Does nothing unless enableEquip is set. Otherwise it disables the button, then equips the
    /// effect through the total battle panel or the team setting panel, depending on the current
    /// state.
    /// </summary>
    void OnClick_AutoEquip()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (!enableEquip)
            return;

        button_Equip.isEnabled = false;

        if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting)
        {
            PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().OnEquip_TeamDeckEffect((int)teamDeckEffectInfo.Index);
        }
        else
        {
            PanelRoot.Get<UIPanel_TeamSetting>().OnEquip_TeamDeckEffect((int)teamDeckEffectInfo.Index);
        }
    }
}
