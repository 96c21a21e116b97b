/*
 * Draws one hero portrait cell: type and class icons, frame and portrait sprites, and overlays for
 * selection, event skill and the new mark. The portrait is tinted when the hero is not owned.
 * Unlike the other items, setting herobookInfo does not redraw; callers call UpdateInfo, which
 * runs the Update_Item_* helpers in turn. Tapping a cell with a levelled hero opens a simple hero
 * info popup.
 */
using UnityEngine;

public class UIItem_HeroLimit : cUIScrollListBase
{
    public UITextureFromAssetBundle sprite_Item;
    public UITextureFromAssetBundle sprite_Frame;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public GameObject sprite_Select;
    public GameObject sprite_event;
    public GameObject sprite_newMark;
    public bool isNewHero = false;
    [SerializeField]
    private Color inactivePortrait = Color.gray;

    private HeroInfo m_herobookInfo;

    public HeroInfo herobookInfo
    {
        get
        {
            return m_herobookInfo;
        }
        set
        {
            m_herobookInfo = value;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        sprite_Item = null;
        sprite_Frame = null;
        TypeIcon = null;
        ClassIcon = null;
        sprite_Select = null;
        sprite_event = null;
        sprite_newMark = null;
        m_herobookInfo = null;
    }

    public void UpdateInfo()
    {
        // An empty cell hides its overlays and sets the portrait sprite name to a fixed value. The
        // frame sprite and tint are left as they were.
        if (m_herobookInfo == null)
        {
            ClassIcon.SetActive(false);
            sprite_Item.spriteName = "000";
            TypeIcon.SetActive(false);
            sprite_Select.SetActive(false);
            sprite_event.SetActive(false);
            sprite_newMark.SetActive(false);
            isNewHero = false;
            return;
        }
        TypeIcon.GetComponent<UITypeIcon>().HeroType = m_herobookInfo.recordHeroInfo.HeroFormulaInfo.Type;
        ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_herobookInfo.recordHeroInfo,(byte) cUIClassIcon.HeroClassIconType.ICON_NORMAL);
        sprite_Frame.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
        sprite_Item.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteName;
        // isNewHero is cached here because Update_Item_NewMark reads the field, not the hero.
        isNewHero = m_herobookInfo.NewUpdateHero;
        Update_Item_Own();
        Update_Item_Selection();
        Update_Item_EventState();
        // Update_Item_NewMark writes the mark only inside the hero book panel; elsewhere the mark
        // keeps its previous state.
        Update_Item_NewMark();
    }

    void OnClickItem()
    {
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (m_herobookInfo == null)
        {
            return;
        }
        // A level 0 entry does not open the popup.
        if (m_herobookInfo.lv== 0)
        {
            return;
        }
        // The popup is blocked while the arena net panel is open and reports IsReady.
        if (PanelRoot.Contains<UIPanel_BattleArenaNet>() && PanelRoot.Get<UIPanel_BattleArenaNet>().IsReady)
        {
            return;
        }
        PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_herobookInfo;
    }

    public void OnSelect()
    {
        
    }
    public void Update_Item_EventState()
    {
        if (m_herobookInfo == null)
        {
            return;
        }
        if(null==sprite_event)
        {
            return;
        }
        // Any nonzero event_skill shows the event overlay.
        if(0!=m_herobookInfo.event_skill)
        {
            sprite_event.SetActive(true);
        }
        else
        {
            sprite_event.SetActive(false);
        }
        
    }
    public void Update_Item_Selection()
    {
        if (m_herobookInfo == null)
        {
            return;
        }
        if(m_herobookInfo.choiced)
        {
            sprite_Select.SetActive(true);
        }
        else
        {
            sprite_Select.SetActive(false);
        }   
    }
    public void Update_Item_Own()
    {
        // Inside any of these three popups, every portrait is shown in full colour whatever its
        // ownership. owned is read without a null check, so a direct caller must set herobookInfo
        // first.
        if (PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>())
        {
            sprite_Item.color = Color.white;
            return;
        }
        if (PanelRoot.Contains<UIPanel_EventHero>())
        {
            sprite_Item.color = Color.white;
            return;
        }
        if(PanelRoot.Contains<UIPanel_SoulStone_Result_Select_Popup>())
        {
            sprite_Item.color = Color.white;
            return;
        }
        if (m_herobookInfo.owned)
        {
            sprite_Item.color = Color.white;
        }
        else
        {
            sprite_Item.color = inactivePortrait;
        }
    }

    public void Update_Item_NewMark()
    {
        // Outside the hero book panel, the mark is left untouched.
        if (PanelRoot.Contains<UIPanel_HeroBook>())
        {
            sprite_newMark.SetActive(isNewHero);
        }
    }
}
