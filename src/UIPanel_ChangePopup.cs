/*
 * Shows two heroes side by side before a party swap and lets the player confirm or cancel. The
 * caller assigns src_heroInfo and dest_heroInfo before Start. Start then calls UpdateChangeInfo,
 * which fills both hero slots, the name, job and five stat labels, and an arrow sprite per stat.
 * Confirming passes both heroes to UIPanel_TeamSetting.OnChangeParty; cancelling or closing clears
 * its selected hero instead. Both paths then hide this panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_ChangePopup", "Anchor_Center")]
public class UIPanel_ChangePopup : MonoBehaviour
{
    #region Member Variable
    /// <summary>
    /// Slot and labels that display m_SRC_heroInfo.
    /// </summary>
    public UIItem_PartySlot SRC_HeroSlot;
    public UILabel label_SRC_Name, label_SRC_Job_Value, label_SRC_Hp_Value, label_SRC_Strength_Value,
                    label_SRC_Defense_Value, label_SRC_MagicStrength_Value, label_SRC_MagicDefense_Value;

    /// <summary>
    /// The DESC_ prefixed slot and labels display m_DEST_heroInfo, the hero compared against.
    /// </summary>
    public UIItem_PartySlot DESC_HeroSlot;
    public UILabel label_DESC_Name, label_DESC_Job_Value, label_DESC_Hp_Value, label_DESC_Strength_Value,
                    label_DESC_Defense_Value, label_DESC_MagicStrength_Value, label_DESC_MagicDefense_Value;

    /// <summary>
    /// One arrow sprite per compared stat; UpdateChangeInfo colors and rotates each one, or hides
    /// it.
    /// </summary>
    public UISprite Sprite_Hp_Allow, Sprite_Strength_Allow, Sprite_Defense_Allow, Sprite_MagicStrength_Allow, Sprite_MagicDefense_Allow;


    private HeroInfo m_SRC_heroInfo;
    public HeroInfo src_heroInfo
    {
        get { return m_SRC_heroInfo; }
        set { m_SRC_heroInfo = value; }
    }
    private HeroInfo m_DEST_heroInfo;
    public HeroInfo dest_heroInfo
    {
        get { return m_DEST_heroInfo; }
        set { m_DEST_heroInfo = value; }
    }

    /// <summary>
    /// Starts at -1 and is read and written only through Src_SlotIndex.
    /// </summary>
    private int srcSlotIndex = -1;
    public int Src_SlotIndex
    {
        get { return srcSlotIndex; }
        set { srcSlotIndex = value; }
    }
    #endregion Member Variable

    #region Unity Event
    // Use this for initialization
    void Awake()
    {
        PanelRoot.Register<UIPanel_ChangePopup>(this);
        // Pushes the close handler onto UndoRoot, which routes to the cancel path.
        UndoRoot.StackCommand(this, OnClick_Button_Close);
    }

    void Start()
    {
        // Runs once at Start, so both heroes need to be assigned by then. UpdateChangeInfo is
        // public and can be called again after reassigning them.
        UpdateChangeInfo();
    }

    void OnDestroy()
    {
        SRC_HeroSlot = null; label_SRC_Name = null; label_SRC_Job_Value = null; label_SRC_Hp_Value = null; label_SRC_Strength_Value = null;
        label_SRC_Defense_Value = null; label_SRC_MagicStrength_Value = null; label_SRC_MagicDefense_Value = null;
        DESC_HeroSlot = null; label_DESC_Name = null; label_DESC_Job_Value = null; label_DESC_Hp_Value = null; label_DESC_Strength_Value = null;
        label_DESC_Defense_Value = null; label_DESC_MagicStrength_Value = null; label_DESC_MagicDefense_Value = null;
        Sprite_Hp_Allow = null; Sprite_Strength_Allow = null; Sprite_Defense_Allow = null; Sprite_MagicStrength_Allow = null; Sprite_MagicDefense_Allow = null;
        m_SRC_heroInfo = null;
        m_DEST_heroInfo = null;
    }
    #endregion Unity Event

    public void UpdateChangeInfo()
    {
        // Leaves every slot, label and sprite untouched unless both heroes are set.
        if (m_SRC_heroInfo == null || m_DEST_heroInfo == null)
            return;
        SRC_HeroSlot.heroInfo = m_SRC_heroInfo;
        // Each slot is marked filled and given its hero before UpdateInfo redraws it.
        SRC_HeroSlot.IsEmpty = false;
        SRC_HeroSlot.UpdateInfo();
        DESC_HeroSlot.heroInfo = m_DEST_heroInfo;
        DESC_HeroSlot.IsEmpty = false;
        DESC_HeroSlot.UpdateInfo();

        label_SRC_Name.text = m_SRC_heroInfo.Name;
        label_SRC_Job_Value.text = m_SRC_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
        label_SRC_Hp_Value.text = m_SRC_heroInfo.HpMax.ToString();
        label_SRC_Strength_Value.text = m_SRC_heroInfo.AttackPower.ToString();
        label_SRC_Defense_Value.text = m_SRC_heroInfo.DefensivePower.ToString();
        label_SRC_MagicStrength_Value.text = m_SRC_heroInfo.MagicPower.ToString();
        label_SRC_MagicDefense_Value.text = m_SRC_heroInfo.MagicDefensivePower.ToString();

        label_DESC_Name.text = m_DEST_heroInfo.Name;
        label_DESC_Job_Value.text = m_DEST_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
        label_DESC_Hp_Value.text = m_DEST_heroInfo.HpMax.ToString();
        label_DESC_Strength_Value.text = m_DEST_heroInfo.AttackPower.ToString();
        label_DESC_Defense_Value.text = m_DEST_heroInfo.DefensivePower.ToString();
        label_DESC_MagicStrength_Value.text = m_DEST_heroInfo.MagicPower.ToString();
        label_DESC_MagicDefense_Value.text = m_DEST_heroInfo.MagicDefensivePower.ToString();


		// Arrow rule for each stat: a higher destination value gives a green sprite rotated +90
		// degrees about Z, a lower one gives red at -90, and an equal value hides it. For example,
		// HpMax 1200 against 1500 shows a green arrow at +90.
		if (m_SRC_heroInfo.HpMax < m_DEST_heroInfo.HpMax)
		{
            Sprite_Hp_Allow.gameObject.SetActive(true);
			Sprite_Hp_Allow.color = Color.green;
			Sprite_Hp_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
		}
        else if (m_SRC_heroInfo.HpMax > m_DEST_heroInfo.HpMax)
		{
            Sprite_Hp_Allow.gameObject.SetActive(true);
			Sprite_Hp_Allow.color = Color.red;
			Sprite_Hp_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
		}
		else
		{
            Sprite_Hp_Allow.gameObject.SetActive(false);
		}

		if (m_SRC_heroInfo.AttackPower < m_DEST_heroInfo.AttackPower)
		{
			Sprite_Strength_Allow.gameObject.SetActive(true);
			Sprite_Strength_Allow.color = Color.green;
			Sprite_Strength_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
		}
		else if (m_SRC_heroInfo.AttackPower > m_DEST_heroInfo.AttackPower)
		{
			Sprite_Strength_Allow.gameObject.SetActive(true);
			Sprite_Strength_Allow.color = Color.red;
			Sprite_Strength_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
		}
		else
		{
			Sprite_Strength_Allow.gameObject.SetActive(false);
		}

		if (m_SRC_heroInfo.DefensivePower < m_DEST_heroInfo.DefensivePower)
		{
			Sprite_Defense_Allow.gameObject.SetActive(true);
			Sprite_Defense_Allow.color = Color.green;
			Sprite_Defense_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
		}
		else if (m_SRC_heroInfo.DefensivePower > m_DEST_heroInfo.DefensivePower)
		{
			Sprite_Defense_Allow.gameObject.SetActive(true);
			Sprite_Defense_Allow.color = Color.red;
			Sprite_Defense_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
		}
		else
		{
			Sprite_Defense_Allow.gameObject.SetActive(false);
		}

		if (m_SRC_heroInfo.MagicPower < m_DEST_heroInfo.MagicPower)
		{
			Sprite_MagicStrength_Allow.gameObject.SetActive(true);
			Sprite_MagicStrength_Allow.color = Color.green;
			Sprite_MagicStrength_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
		}
		else if (m_SRC_heroInfo.MagicPower > m_DEST_heroInfo.MagicPower)
		{
			Sprite_MagicStrength_Allow.gameObject.SetActive(true);
			Sprite_MagicStrength_Allow.color = Color.red;
			Sprite_MagicStrength_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
		}
		else
		{
			Sprite_MagicStrength_Allow.gameObject.SetActive(false);
		}

		if (m_SRC_heroInfo.MagicDefensivePower < m_DEST_heroInfo.MagicDefensivePower)
		{
			Sprite_MagicDefense_Allow.gameObject.SetActive(true);
			Sprite_MagicDefense_Allow.color = Color.green;
			Sprite_MagicDefense_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
		}
		else if (m_SRC_heroInfo.MagicDefensivePower > m_DEST_heroInfo.MagicDefensivePower)
		{
			Sprite_MagicDefense_Allow.gameObject.SetActive(true);
			Sprite_MagicDefense_Allow.color = Color.red;
			Sprite_MagicDefense_Allow.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
		}
		else
		{
			Sprite_MagicDefense_Allow.gameObject.SetActive(false);
		}
    }

    #region System Event
    void OnClick_Button_Close()
    {
        // Close goes through the cancel path, so it also clears the team setting selection.
        OnClick_Cancel();
    }

    void OnClick_Change()
    {
        if (UITouchBlocker.TryLock())
        {
            // Passes the source hero first and the destination second to the team setting panel
            // fetched from PanelRoot, then hides this popup.
            PanelRoot.Get<UIPanel_TeamSetting>().OnChangeParty(m_SRC_heroInfo, m_DEST_heroInfo);
            PanelRoot.Hide(this);
        }
    }

    void OnClick_Cancel()
    {
        if (UITouchBlocker.TryLock())
        {
            // Cancelling clears the selected hero in the team setting panel, so no swap remains
            // pending.
            PanelRoot.Get<UIPanel_TeamSetting>().ClearSelectedHero();
            PanelRoot.Hide(this);
        }
    }
    #endregion System Event

}
