/*
 * Renders one rune row in the rune convert list and turns taps on it into selections for whichever
 * tab UIPanel_RuneConvert has open. UpdateInfo draws the RuneInfo held in runeInfo. OnClick_Select
 * hands the rune to the compose, evolution, convert or sell component for that tab, and when the
 * component accepts it, raises choicedCount and redraws the selection marks through
 * Update_Item_ChoicedCheck. OnClick_Lock flips the rune's locked flag, and OnClick_Select refuses
 * a locked rune. The flags choiced, choicedCount, locked and newRune are written on the RuneInfo
 * object this row is given.
 */
using GameKernel;
using UnityEngine;

public class UIItem_RuneConvert : cUIScrollListBase
{
    public GameObject rune;
    public GameObject rune_big;

    public UITextureFromAssetBundle sprite_Rune;
    public UITextureFromAssetBundle sprite_BigRune;

    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;

    public UILabel label_Name;
    public UILabel label_Desc;
    public UILabel label_Count;
    public UILabel label_WearLimit;

    public GameObject select;
    public UILabel label_SelectCount;

    public GameObject sprite_Frame;
    public GameObject sprite_Select;
    public GameObject button_Select;

    public GameObject sprite_new;

    RuneInfo m_runeInfo;
    /// <summary>
    /// Setting runeInfo does not redraw the row; call UpdateInfo after assigning it.
    /// </summary>
    public RuneInfo runeInfo { get { return m_runeInfo; } set { m_runeInfo = value; } }

    public GameObject button_Lock;
    public GameObject button_LockCheckOn;

    /// <summary>
    /// Runs the base cleanup first, then nulls every reference this row holds, including the rune
    /// data.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        rune = null;
        rune_big = null;
        sprite_Rune = null;
        sprite_BigRune = null;
        runeClass = null;
        runeClass_big = null;
        label_Name = null;
        label_Desc = null;
        label_Count = null;
        label_WearLimit = null;
        select = null;
        label_SelectCount = null;
        sprite_Frame = null;
        sprite_Select = null;
        button_Select = null;
        sprite_new = null;
        m_runeInfo = null;
        button_Lock = null;
        button_LockCheckOn = null;
    }

    /// <summary>
    /// Toggles the lock on the shown rune. The new state is read from the visible check mark, not
    /// from locked, so the two stay in step only while UpdateInfo has set the mark from locked.
    /// </summary>
    void OnClick_Lock()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (m_runeInfo == null)
            return;

        // A rune already picked for the current operation cannot be locked; the user gets a
        // message and nothing changes.
        if (m_runeInfo.choiced == true)
        {
            UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
            msgPanel.ShowLocaleString("Lobby.RuneConvert.RuneCannotLocked");
            return;
        }

        if (button_LockCheckOn.activeSelf == true)
        {
            button_LockCheckOn.SetActive(false);
            m_runeInfo.locked = false;
        }
        else
        {
            button_LockCheckOn.SetActive(true);
            m_runeInfo.locked = true;
        }
    }

    /// <summary>
    /// Redraws the row from m_runeInfo. With no rune it blanks the labels and hides the icons,
    /// selection mark, new badge and lock buttons. Otherwise gold runes use the big icon set and
    /// every other type uses the small one, with only one of the two left active.
    /// </summary>
    public void UpdateInfo()
    {
        if (m_runeInfo == null)
        {
            sprite_Rune.gameObject.SetActive(false);
            sprite_BigRune.gameObject.SetActive(false);
            label_Name.text = string.Empty;
            label_Count.text = string.Empty;
            label_Desc.text = string.Empty;
            label_SelectCount.text = string.Empty;
            sprite_Select.SetActive(false);
            sprite_new.SetActive(false);
            button_Lock.SetActive(false);
            button_LockCheckOn.SetActive(false);
            return;
        }

        label_Name.text = m_runeInfo.Name;
        label_Desc.text = m_runeInfo.recordRuneInfo.desc;
        // For example, a count of 3 shows as "x3".
        label_Count.text = "x" + m_runeInfo.count.ToString();
        // The locale pattern receives the rune's Class as its only argument.
        label_WearLimit.text = string.Format(LocaleString.Find("Lobby.rune.WearLimit"), m_runeInfo.recordRuneInfo.Class);

        if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
        {
            if (rune.activeSelf == true) rune.SetActive(false);

            sprite_BigRune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

            // The class icon gets the maximum before the current class, both cast from the record.
            runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
            runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;

            if (rune_big.activeSelf == false)
                rune_big.SetActive(true);
        }
        else
        {
            if (rune_big.activeSelf == true) rune_big.SetActive(false);

            sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

            runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
            runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;

            if (rune.activeSelf == false)
                rune.SetActive(true);
        }

        // Any shown rune gets a lock button, and the check mark mirrors locked.
        button_Lock.SetActive(true);

        if (m_runeInfo.locked == true)
            button_LockCheckOn.SetActive(true);
        else
            button_LockCheckOn.SetActive(false);

        // Selection marks and the new badge are refreshed last, from the same RuneInfo.
        Update_Item_ChoicedCheck();
        Update_Item_New();
    }

    /// <summary>
    /// Adds one copy of this rune to the work area of the open tab.
    /// </summary>
    void OnClick_Select()
    {
        if (m_runeInfo == null)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // All owned copies are already picked: for example, count 2 with choicedCount 2 shows a
        // shortage message. Unlock releases the touch lock taken just above, because this path
        // performs no action.
        if (m_runeInfo.choiced == true && m_runeInfo.choicedCount >= m_runeInfo.count)
        {
            UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
            msgPanel.ShowLocaleString("Lobby.Rune.Shortage");
            UITouchBlocker.Unlock();
            return;
        }

        if (m_runeInfo.locked == true)
        {
            // 잠긴 룬은 선택할 수 없습니다.
            UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
            msgPanel.ShowLocaleString("Lobby.RuneConvert.RuneIsLocked");
            UITouchBlocker.Unlock();
            return;
        }

        // Each tab has its own component on the panel's game object, and the rune goes to the one
        // that matches CurrentTabState.
        switch (PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState)
        {
            case UIPanel_RuneConvert.eTabState.eCompose:
                // The first rune into an empty compose area goes through FirstInsertRune and is
                // not counted here. Later runes go through AutoInsertRune and are counted only
                // when it returns true.
                if (PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().IsAllEmpty() == true)
                {
                    PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().FirstInsertRune(m_runeInfo);
                }
                else
                {
                    if (PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().AutoInsertRune(m_runeInfo) == true)
                    {
                        m_runeInfo.choiced = true;
                        m_runeInfo.choicedCount += 1;
                        Update_Item_ChoicedCheck();
                    }
                }
                break;

            case UIPanel_RuneConvert.eTabState.eEvolution:
                // In evolution, the first rune fills the empty target through InsertTargetRune.
                // Later runes go through AutoInsertRune.
                if (PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().IsTargetEmpty() == true)
                {
                    PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().InsertTargetRune(m_runeInfo);
                }
                else
                {
                    if (PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().AutoInsertRune(m_runeInfo) == true)
                    {
                        m_runeInfo.choiced = true;
                        m_runeInfo.choicedCount += 1;
                        Update_Item_ChoicedCheck();
                    }
                }
                break;

            case UIPanel_RuneConvert.eTabState.eConvert:
                // Convert and sell have no first-rune path, so every pick goes through
                // AutoInsertRune.
                if (PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Convert>().AutoInsertRune(m_runeInfo) == true)
                {
                    m_runeInfo.choiced = true;
                    m_runeInfo.choicedCount += 1;
                    Update_Item_ChoicedCheck();
                }
                break;

            case UIPanel_RuneConvert.eTabState.eSell:
                if (PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Sell>().AutoInsertRune(m_runeInfo) == true)
                {
                    m_runeInfo.choiced = true;
                    m_runeInfo.choicedCount += 1;
                    Update_Item_ChoicedCheck();
                }
                break;
        }
        // The new badge is cleared once the click passes the checks, whether or not a tab accepted
        // the rune.
        m_runeInfo.newRune = false;
        Update_Item_New();
    }

    public void Update_Item_New()
    {
        if (m_runeInfo == null)
            return;

        if (m_runeInfo.newRune == true)
        {
            if (sprite_new.activeSelf == false)
                sprite_new.SetActive(true);
        }
        else
        {
            if (sprite_new.activeSelf == true)
                sprite_new.SetActive(false);
        }
    }

    /// <summary>
    /// Draws the picked state. When choiced is set, the label shows the count with a localized
    /// suffix and the select sprite replaces the frame. The select button is disabled once
    /// choicedCount reaches count: 3 of 3 disables it, while 2 of 3 keeps it enabled.
    /// </summary>
    public void Update_Item_ChoicedCheck()
    {
        if (m_runeInfo == null)
            return;

        if (m_runeInfo.choiced == true)
        {
            select.SetActive(true);
            label_SelectCount.text = m_runeInfo.choicedCount.ToString() + LocaleString.Find("Lobby.RuneConvert.selected");
            sprite_Frame.SetActive(false);
            sprite_Select.SetActive(true);

            if (m_runeInfo.choicedCount >= m_runeInfo.count)
                button_Select.GetComponent<UIButton>().isEnabled = false;
            else
                button_Select.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            // When the rune is not picked, the label is cleared and the select button is
            // re-enabled.
            select.SetActive(false);
            label_SelectCount.text = string.Empty;
            sprite_Select.SetActive(false);
            sprite_Frame.SetActive(true);

            button_Select.GetComponent<UIButton>().isEnabled = true;
        }
    }
}
