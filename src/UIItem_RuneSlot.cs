/*
 * Displays one equip slot of a character's rune page and sends taps to the rune setting panel, or
 * to the visit rune info panel while visiting. UpdateInfo checks the lock first, then emptiness,
 * then the rune, so a locked slot hides its rune even when one is set. The IsLock and IsEmpty
 * setters do not redraw; set them before assigning runeInfo, whose setter calls UpdateInfo.
 */
using UnityEngine;

public class UIItem_RuneSlot : MonoBehaviour
{
    public int index;

    public GameObject Button_Rune;
    public UITextureFromAssetBundle Sprite_Rune;

    public GameObject Button_RuneEmpty;
    public GameObject RuneEmptyFx;
    public GameObject RuneLock;
    public UIClassIcon_Rune runeClass;

    RuneInfo m_runeInfo;
    public RuneInfo runeInfo { get { return m_runeInfo; } set { m_runeInfo = value; UpdateInfo(); } }

    public Record_Rune_Info.eType eType = Record_Rune_Info.eType.red;

    private bool isEmpty = true;
    /// <summary>
    /// Starts locked, so a new slot shows the lock icon until IsLock is cleared and UpdateInfo
    /// runs.
    /// </summary>
    private bool isLock = true;
    public bool IsEmpty { get { return isEmpty; } set { isEmpty = value; } }
    public bool IsLock { get { return isLock; } set { isLock = value; } }

    void OnDestroy()
    {
        Button_Rune = null;
        Sprite_Rune = null;
        Button_RuneEmpty = null;
        RuneEmptyFx = null;
        RuneLock = null;
        runeClass = null;
        m_runeInfo = null;
    }

    public void UpdateInfo()
    {
        if (isLock == true)
        {
            Button_Rune.SetActive(false);
            Button_RuneEmpty.SetActive(false);
            RuneLock.SetActive(true);
            return;
        }
        if (isEmpty == true)
        {
            Button_Rune.SetActive(false);
            Button_RuneEmpty.SetActive(false);
            RuneLock.SetActive(false);
            return;
        }
        // An unlocked, non-empty slot with no rune leaves every object as it was.
        if (m_runeInfo != null)
        {
            runeClass.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
            runeClass.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;
            Sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
            Button_Rune.SetActive(true);
            RuneLock.SetActive(false);
        }
    }

    /// <summary>
    /// Turns on the equip effect and, only for an empty slot, the empty button; passing false hides
    /// both.
    /// </summary>
    public void SetEquipEnable(bool i_flag)
    {
        if (i_flag == true)
        {
            if (isEmpty == true)
                Button_RuneEmpty.SetActive(true);
            else
                Button_RuneEmpty.SetActive(false);

            RuneEmptyFx.gameObject.SetActive(true);
        }
        else
        {
            Button_RuneEmpty.SetActive(false);
            RuneEmptyFx.gameObject.SetActive(false);
        }
    }

    private void OnClick_RuneSlot()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // While visiting, a tap on the slot sends the index and rune to the visit panel; otherwise
        // it sends them to the rune setting panel.
        if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_Visit)
            PanelRoot.Get<UIPanel_VisitRuneInfo>().OnClick_RuneSlot(index, runeInfo);
        else
            PanelRoot.Get<UIPanel_RuneSetting>().OnClick_RuneSlot(index, runeInfo);
    }

    private void OnClick_RuneSlotEmpty()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // Taps on an empty slot have an effect only outside visit mode.
        if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState != UIEventReceiver_SelectCharState.eState.eState_Visit)
            PanelRoot.Get<UIPanel_RuneSetting>().OnClick_RuneSlotEmpty(index);
    }
}
