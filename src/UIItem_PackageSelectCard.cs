/*
 * Drives a flippable package reward card that shows one hero, rune, equipment or material entry
 * and opens the matching detail popup when tapped. Assigning any of the four info properties
 * stores the value and redraws the card, switching on the matching item view and switching off the
 * others. OpenCard plays a rotation tween, and Update chooses which face to show from the current
 * rotation on every frame, so the faces follow the tween. Selection is shown with ShowSelected and
 * cleared with ShowGray.
 */
using UnityEngine;

public class UIItem_PackageSelectCard : MonoBehaviour
{

    public GameObject Front;
    public GameObject Back;
    public UILabel label_Name;

    public GameObject Item_Hero;
    public UITextureFromAssetBundle sprite_Item;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
    
    public GameObject Item_Rune;
    public UITextureFromAssetBundle sprite_RuneItem;
    public UITextureFromAssetBundle sprite_RuneBigItem;
    public GameObject rune;
    public GameObject rune_big;
    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;

    public GameObject FxTrans;
    public GameObject FxPrefab;

    public GameObject sprite_Select;
    public GameObject sprite_gray;

    public GameObject Item_Equip;
    public UIItem_EquipItem item_equipitem;

    public GameObject Item_fragment;
    public UIItem_Material Item_Material;
    public int Card_Index;

    HeroInfo m_heroInfo;

    /// <summary>
    /// Setting this redraws the card as a hero; a null value leaves the current views unchanged.
    /// </summary>
    public HeroInfo HeroInfo
    {
        get { return m_heroInfo; }
        set
        {
            m_heroInfo = value;
            UpdateHeroInfo();
        }
    }

    RuneInfo m_runeInfo;

    public RuneInfo runeInfo
    {
        get { return m_runeInfo; }
        set
        {
            m_runeInfo = value;
            UpdateRuneInfo();
        }
    }

    EquipItemInfo m_EquipItemInfo;

    /// <summary>
    /// Setting this always redraws the card as equipment, even when the value is null.
    /// </summary>
    public EquipItemInfo EquipItemInfo
    {
        get { return m_EquipItemInfo; }
        set
        {
            m_EquipItemInfo = value;
            UpdateEquipItemInfo();
        }
    }

    MaterialItemInfo m_MaterialItemInfo;

    public MaterialItemInfo MaterialItemInfo
    {
        get { return m_MaterialItemInfo; }
        set
        {
            m_MaterialItemInfo = value;
            UpdateMaterialItemInfo();
        }
    }

	void Awake()
	{
		// Both overlays start hidden, so a new card shows neither selection nor gray state.
		sprite_Select.SetActive(false);
		sprite_gray.SetActive(false);
	}

    void OnDestroy()
    {
        Front = null;
        Back = null;
        label_Name = null;

        Item_Hero = null;
        sprite_Item = null;
        TypeIcon = null;
        ClassIcon = null;

        Item_Rune = null;
        sprite_RuneItem = null;
        sprite_RuneBigItem = null;
        rune = null;
        rune_big = null;
        runeClass = null;
        runeClass_big = null;

        FxTrans = null;
        FxPrefab = null;

        sprite_Select = null;
        sprite_gray = null;

        Item_Equip = null;
        item_equipitem = null;

        m_heroInfo = null;
        m_runeInfo = null;
        m_EquipItemInfo = null;
    }

    void Update()
    {
        Quaternion rot = this.gameObject.transform.localRotation;
        Vector3 angles = rot.eulerAngles;
        // Y angles in [0, 90] or [270, 360) show the front; for example 180 shows the back and 300
        // shows the front.
        if (angles.y <= 90 || this.gameObject.transform.localRotation.eulerAngles.y >= 270)
        {
            Back.SetActive(false);
            Front.SetActive(true);
        }
        else
        {
            Front.SetActive(false);
            Back.SetActive(true);
        }
    }

    void Onfinished()
    {
        Front.SetActive(false);
        Back.SetActive(true);
    }


    void UpdateHeroInfo()
    {
        if (m_heroInfo != null)
        {
            Item_Rune.SetActive(false);
            Item_Hero.SetActive(true);
            Item_Equip.SetActive(false);
            Item_fragment.SetActive(false);

            label_Name.text = m_heroInfo.Name;
            // Hero and rune views set the name text but never reactivate label_Name, so after an
            // equipment or material view the name stays hidden.
            sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
            TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
            ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
        }

    }

    void UpdateRuneInfo()
    {
        if (m_runeInfo != null)
        {
            Item_Hero.SetActive(false);
            Item_Rune.SetActive(true);
            Item_Equip.SetActive(false);
            Item_fragment.SetActive(false);

            label_Name.text = m_runeInfo.Name;

            // Gold runes use the big sprite and class icon, and other runes use the small ones;
            // only one of the two holders is left active.
            if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
            {
                // The activeSelf checks avoid calling SetActive when the state is already correct.
                if (rune.activeSelf)
                    rune.SetActive(false);

                sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
                runeClass_big.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass_big.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;

                if (!rune_big.activeSelf)
                   rune_big.SetActive(true);
            }
            else
            {
                if (rune_big.activeSelf)
                    rune_big.SetActive(false);

                sprite_RuneItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
                runeClass.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;

                if (!rune.activeSelf)
                    rune.SetActive(true);
            }
        }

    }

    void UpdateEquipItemInfo()
    {
        Item_Hero.SetActive(false);
        Item_Rune.SetActive(false);
        Item_Equip.SetActive(true);
        // The equipment and material views hide the name label, since the child item component
        // draws its own content.
        label_Name.gameObject.SetActive(false);
        Item_fragment.SetActive(false);


        item_equipitem.equipItemInfo = m_EquipItemInfo;
        item_equipitem.UpdateInfo();
    }

    void UpdateMaterialItemInfo()
    {
        Item_fragment.SetActive(true);
        Item_Hero.SetActive(false);
        Item_Rune.SetActive(false);
        Item_Equip.SetActive(false);
        label_Name.gameObject.SetActive(false);


        Item_Material.itemInfo = m_MaterialItemInfo;
        Item_Material.UpdateInfo();
    }

    public void OpenCard(bool i_flag)
    {
        if (i_flag)
            TweenRotation(true);
        else
            TweenRotation(false);
    }

    void TweenRotation(bool i_bActive)
    {
        if (i_bActive)
            AudioManager.instance.PlayOneShot(AudioCategory.SE, "enchant_success_normal", true);

        // The tween turns the card from 180 to 0 degrees on Y. Playing forward ends facing front
        // (opening), and playing in reverse heads back toward 180, so Update shows the back.
        TweenRotation tween = gameObject.GetComponent<TweenRotation>();
        // Reset returns the tween to its start before from and to are set, so every call replays
        // the full turn.
        tween.Reset();
        tween.method = UITweener.Method.EaseInOut;
        tween.from = new Vector3(0.0f, 180.0f, 0.0f);
        tween.to = new Vector3(0.0f, 0.0f, 0.0f);
        tween.Play(i_bActive);

        // A finish callback is set only when opening; it is cleared when closing.
        if (i_bActive)
            tween.onFinished = OnFinished;
        else
            tween.onFinished = null;
    }

    void OnFinished(UITweener tween)
    {

    }

    void OnClick_Detail()
    {

    }

    void OnClick_SelectCard()
    {
        // Taps within the touch blocker's 0.4 second lock are ignored, so double taps cannot open
        // popups twice.
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        // The selection panel is told about this card before any popup opens.
        PanelRoot.Get<UIPanel_SelectPackage>().OnSelectedItem(this);

        // Each info is checked on its own, so a card with more than one info set opens a popup for
        // each one.
        if (m_heroInfo != null)
        {
            PanelRoot.Show<UIPanel_HeroInfo_Gacha_Popup>().heroInfo = m_heroInfo;
            PanelRoot.Get<UIPanel_HeroInfo_Gacha_Popup>().OnGetItemInMailBoxCallback(QuestManager.instance.GetItem_InMailBox_QuestUpdate);
        }

        if (m_runeInfo != null)
        {
            UIPanel_RunePackageInfo_Popup panel = PanelRoot.Show<UIPanel_RunePackageInfo_Popup>();
            panel.OnGetItemInMailBoxCallback(QuestManager.instance.GetItem_InMailBox_QuestUpdate);
            panel.runeInfo = m_runeInfo;
        }

        if (m_EquipItemInfo != null)
        {
            // The package popup takes material and equipment in separate arguments, and the unused
            // one is null.
            PanelRoot.Show<UIPanel_PackageItem_Popup>().ShowMessage(LocaleString.Find("Shop.PackageItemSelect.Message"), null, m_EquipItemInfo);
        }

        if (m_MaterialItemInfo != null)
        {
            PanelRoot.Show<UIPanel_PackageItem_Popup>().ShowMessage(LocaleString.Find("Shop.PackageItemSelect.Message"), m_MaterialItemInfo, null);
        }
	}

    public void ShowSelected()
    {
        sprite_Select.SetActive(true);
    }

    /// <summary>
    /// Only the selection overlay is hidden here; sprite_gray is not changed.
    /// </summary>
    public void ShowGray()
    {
        sprite_Select.SetActive(false);
    }
}
