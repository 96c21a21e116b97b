/*
 * Shows one working slot of the rune convert panel and forwards taps on it to the component for
 * the open tab. Assigning runeInfo redraws the slot at once through UpdateInfo, which also sets
 * IsEmpty to match whether a rune is held. Gold runes use the big button and icons, other types
 * use the small ones, and an empty slot hides both. SetEquipEnable only switches the empty-slot
 * effect, and UpdateInfo turns that effect off again.
 */
using UnityEngine;


public class UIItem_RuneConvertSlot : MonoBehaviour
{
    /// <summary>
    /// The slot position passed to the tab component on click.
    /// </summary>
    public int index;

    public GameObject Button_Rune;
    public UITextureFromAssetBundle Sprite_Rune;
    public UIClassIcon_Rune runeClass;

    public GameObject Button_Rune_Big;
    public UITextureFromAssetBundle Sprite_Rune_Big;
    public UIClassIcon_Rune runeClass_Big;

    /// <summary>
    /// Passed along with the index to the evolution and convert components; compose and sell
    /// receive only the index.
    /// </summary>
    public bool IsTagertRune = false;

    public GameObject RuneEmptyFx;

    RuneInfo m_runeInfo;
    public RuneInfo runeInfo { get { return m_runeInfo; } set { m_runeInfo = value; UpdateInfo(); } }

    /// <summary>
    /// Starts true and is rewritten on each UpdateInfo, so it reflects the last assigned rune.
    /// </summary>
    private bool isEmpty = true;
    
    public bool IsEmpty { get { return isEmpty; } }

    void OnDestroy()
    {
        Button_Rune = null;
        Sprite_Rune = null;
        runeClass = null;
        Button_Rune_Big = null;
        Sprite_Rune_Big = null;
        runeClass_Big = null;
        RuneEmptyFx = null;
        m_runeInfo = null;
    }

    public void UpdateInfo()
    {
        if (m_runeInfo == null)
        {
            Button_Rune.SetActive(false);
            Button_Rune_Big.SetActive(false);
            // Emptying the slot also drops the equip effect; SetEquipEnable must be called again
            // to show it.
            RuneEmptyFx.SetActive(false);
            isEmpty = true;
            return;
        }
        else
        {
            if (m_runeInfo != null)
            {
                RuneEmptyFx.gameObject.SetActive(false);
                isEmpty = false;
                // For example, a gold rune hides Button_Rune, puts its sprite into Sprite_Rune_Big
                // and activates Button_Rune_Big. The activeSelf checks skip SetActive calls when
                // the state already matches.
                if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
                {
                    if (Button_Rune.activeSelf == true) Button_Rune.SetActive(false);

                    Sprite_Rune_Big.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                    runeClass_Big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
                    runeClass_Big.RuneClass = (int)runeInfo.recordRuneInfo.Class;

                    if (Button_Rune_Big.activeSelf == false)
                        Button_Rune_Big.SetActive(true);
                }
                else
                {
                    if (Button_Rune_Big.activeSelf == true) Button_Rune_Big.SetActive(false);

                    Sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                    runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
                    runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;

                    if (Button_Rune.activeSelf == false)
                        Button_Rune.SetActive(true);
                }
            }
        }
    }

    public void SetEquipEnable(bool i_flag)
    {
        if (i_flag == true)
        {
            RuneEmptyFx.gameObject.SetActive(true);
        }
        else
        {
            RuneEmptyFx.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns early while the touch lock is held, then routes the tap by CurrentTabState; a state
    /// outside the four cases does nothing.
    /// </summary>
    private void OnClick_RuneSlot()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        switch (PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState)
        {
            case UIPanel_RuneConvert.eTabState.eCompose:
                {
                    PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().OnClick_RuneSlot(index);
                }
                break;
            case UIPanel_RuneConvert.eTabState.eEvolution:
                {
                    PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().OnClick_RuneSlot(index, IsTagertRune);
                }
                break;
            case UIPanel_RuneConvert.eTabState.eConvert:
                {
                    PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Convert>().OnClick_RuneSlot(index, IsTagertRune);
                }
                break;
            case UIPanel_RuneConvert.eTabState.eSell:
                {
                    PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Sell>().OnClick_RuneSlot(index);
                }
                break;
        }
    }
}
