using UnityEngine;


/// <summary>
/// A scroll-list item for one rune. UpdateInfo fills the name and description, then shows the big
/// layout for gold runes or the regular one for others. It sets that layout's sprite and class
/// icons, then refreshes the new marker. With no rune it blanks the texts and hides the sprites and
/// the marker.
/// </summary>
public class UIitem_RuneInfo : cUIScrollListBase
{
    public GameObject rune;
    public GameObject rune_big;
    
    public UITextureFromAssetBundle sprite_Rune;
    public UITextureFromAssetBundle sprite_BigRune = null;
    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;
    public UILabel label_Name;
    public UILabel label_Desc;

    public GameObject sprite_Frame;
    public GameObject sprite_new;
    public GameObject Pick;
    private RuneInfo m_runeInfo;

    public RuneInfo runeInfo
    {
        get { return m_runeInfo; }
        set { m_runeInfo = value; }
    }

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
        sprite_Frame = null;
        sprite_new = null;
        Pick = null;
        m_runeInfo = null;
    }
    public void UpdateInfo()
    {
        // Only the sprite objects are hidden here; the rune and rune_big containers keep their
        // current state.
        if (m_runeInfo == null)
        {
            sprite_Rune.gameObject.SetActive(false);
            sprite_BigRune.gameObject.SetActive(false);
            label_Name.text = string.Empty;
            label_Desc.text = string.Empty;
            sprite_new.SetActive(false);
            return;
        }
        label_Name.text = m_runeInfo.Name;
        label_Desc.text = m_runeInfo.recordRuneInfo.desc;

        // Gold runes use the big layout and all other types the regular one; the unused layout is
        // switched off.
        if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
        {
            // The activeSelf checks skip SetActive when the state already matches.
            if (rune.activeSelf) rune.SetActive(false);
            sprite_BigRune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
            runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
            runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;
            if (!rune_big.activeSelf) rune_big.SetActive(true);
        }
        else
        {
            if(rune_big.activeSelf) rune_big.SetActive(false);
            sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
            runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
            runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;
            if (!rune.activeSelf) rune.SetActive(true);
        }

        Update_Item_New();
    }


    /// <summary>
    /// Public so the new marker can be refreshed on its own; it does nothing while runeInfo is
    /// null.
    /// </summary>
    public void Update_Item_New()
    {
        if (m_runeInfo == null)
        {
            return;
        }
        if (m_runeInfo.newRune)
        {
            if (!sprite_new.activeSelf)
                sprite_new.SetActive(true);
        }
        else
        {
            if (sprite_new.activeSelf)
                sprite_new.SetActive(false);
        }
    }
}
