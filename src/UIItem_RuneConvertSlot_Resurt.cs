/*
 * Shows the result slot of a rune operation. Once runeInfo is set it shows the produced rune;
 * before that it shows a placeholder of the expected type and class. Gold types use the big icon
 * set and all other types the small one, with only one of the two shown. For the placeholder, the
 * class icon maximum comes from the console value RuneClassOpen.
 */
using UnityEngine;

public class UIItem_RuneConvertSlot_Resurt : MonoBehaviour
{
    public GameObject Rune;
    public UITextureFromAssetBundle Sprite_Rune;
    public UIClassIcon_Rune runeClass;

    public GameObject Rune_Big;
    public UITextureFromAssetBundle Sprite_Rune_Big;
    public UIClassIcon_Rune runeClass_Big;

    private Record_Rune_Info.eType expectationRuneType = Record_Rune_Info.eType.red;
    /// <summary>
    /// Write-only and does not redraw. Set this and ExpectationRuneClass before assigning runeInfo,
    /// or call UpdateInfo afterwards. The defaults are red and class 1.
    /// </summary>
    public Record_Rune_Info.eType ExpectationRuneType { set { expectationRuneType = value; } }

    private int expectationRuneClass = 1;
    public int ExpectationRuneClass { set { expectationRuneClass = value; } }

    RuneInfo m_runeInfo;
    public RuneInfo runeInfo { get { return m_runeInfo; } set { m_runeInfo = value; UpdateInfo(); } }

    void OnDestroy()
    {
        Rune = null;
        Sprite_Rune = null;
        runeClass = null;
        Rune_Big = null;
        Sprite_Rune_Big = null;
        runeClass_Big = null;
        m_runeInfo = null;
    }

    public void UpdateInfo()
    {
        // Read on every redraw, although only the placeholder branch uses it.
        int open = (int)ConsoleValue.Find("RuneClassOpen");
        if (m_runeInfo != null)
        {
            if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
            {
                if (Rune.activeSelf == true) Rune.SetActive(false);

                Sprite_Rune_Big.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                runeClass_Big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
                runeClass_Big.RuneClass = (int)runeInfo.recordRuneInfo.Class;

                if (Rune_Big.activeSelf == false)
                    Rune_Big.SetActive(true);
            }
            else
            {
                if (Rune_Big.activeSelf == true) Rune_Big.SetActive(false);

                Sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
                runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;

                if (Rune.activeSelf == false)
                    Rune.SetActive(true);
            }
        }
        else
        {
            // For example, with expectationRuneType gold and expectationRuneClass 2, the big icon
            // shows the placeholder sprite with class 2 out of the RuneClassOpen value.
            if (expectationRuneType == Record_Rune_Info.eType.gold)
            {
                if (Rune.activeSelf == true) Rune.SetActive(false);

                Sprite_Rune_Big.spriteName = "rune_big_mis";
                runeClass_Big.RuneClassMax = open;
                runeClass_Big.RuneClass = expectationRuneClass;

                if (Rune_Big.activeSelf == false)
                    Rune_Big.SetActive(true);
            }
            else
            {
                if (Rune_Big.activeSelf == true) Rune_Big.SetActive(false);

                Sprite_Rune.spriteName = "rune_mist";
                runeClass.RuneClassMax = open;
                runeClass.RuneClass = expectationRuneClass;

                if (Rune.activeSelf == false)
                    Rune.SetActive(true);
            }
        }
    }
}
