/*
 * Shows the essence stamp state of a visited hero as a hero slot, five stat lines and one grid row
 * per stamp step. Awake registers the panel with PanelRoot and pushes it onto the UndoRoot stack.
 * Start then runs Coroutine_RefreshBaseInfo, which blocks touch behind a loading panel, fills the
 * slot and stat labels, and builds the step rows before unblocking. Everything reads the hero
 * assigned through targetHeroInfo, so that property has to be set before Start runs, as
 * UIPanel_VisitHeroInfo does right after showing this panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitEssenceStamp", "Anchor_Center")]
public class UIPanel_VisitEssenceStampInfo : MonoBehaviour
{
    /// <summary>
    /// Each member's int value is the index of its label in Status_Value, so the five-element array
    /// and this enum must stay in the same order.
    /// </summary>
    public enum eStatus
    {
        HpMax,
        AttackPower,
        DefensivePower,
        MagicPower,
        MagicDefensivePower
    }
    #region ContainerDatas
    //**************************************************************************
    [SerializeField] UIGrid Grid = null;
    [SerializeField] GameObject prefabItem = null;
    HeroInfo m_TargetHeroInfo = null;
    /// <summary>
    /// Slot i holds the row object for step i + 1; sized by STEP_MAX to fit exactly the rows
    /// Coroutine_CreateEssenceStempList makes.
    /// </summary>
    GameObject[] StempItemList = new GameObject[HeroEssenceStempInfoDesc.STEP_MAX];
    //**************************************************************************
	public UILabel HeroName = null;
	public UILabel[] Status_Value = new UILabel[5];
	public UIItem_PartySlot targetHeroSlot = null;
	public HeroInfo targetHeroInfo
	{
		get
		{
			return this.m_TargetHeroInfo;
		}
		// Besides storing the hero, this marks it targeted; assigning null would throw here,
		// because the flag is set on the new value.
		set
		{
			m_TargetHeroInfo = value;
			m_TargetHeroInfo.targeted = true;
		}
	}
    #endregion
    #region MonoBehiavor
    void Awake()
    {
        PanelRoot.Register<UIPanel_VisitEssenceStampInfo>(this);
        UndoRoot.StackPanel<UIPanel_VisitEssenceStampInfo>(this);
    }
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(Coroutine_RefreshBaseInfo());
	}
	
	void OnDestroy ()
    {
        Grid = null;
        prefabItem = null;
        StempItemList = null;
        HeroName = null;
        Status_Value = null;
        targetHeroSlot = null;
	}
    #endregion
    #region LocalDatas
	/// <summary>
	/// Copies the hero into the slot and writes the name and stat labels. Stats are read back
	/// through targetHeroSlot.heroInfo, which at this point is the same hero. Does nothing when no
	/// slot is wired.
	/// </summary>
	public void UpdateTargetHeroInfo()
	{
		if(null != this.targetHeroSlot)
		{
			this.targetHeroSlot.heroInfo = this.targetHeroInfo;
			this.targetHeroSlot.IsEmpty = false;
            this.targetHeroSlot.UpdateInfo();
			this.HeroName.text = this.targetHeroInfo.Name;

            float Hp_Value = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
			float AttackPower_Value = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
			float DefensivePower_Value = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
			float MagicPower_Value = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
			float MagicDefensivePower_Value = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);

			// A positive essence stamp rate adds an NGUI colour-tagged prefix: with rate 5 and Hp
			// 1200 the label becomes "[00ff00](+5%)[-] [ff0000]1200[-]". A rate of zero or below
			// shows the plain number, and the four blocks below follow the same rule.
			if(0 < Hp_Value)
				this.Status_Value[(int)eStatus.HpMax].text = "[00ff00](+" + Hp_Value.ToString() + "%)[-] " + "[ff0000]" + targetHeroSlot.heroInfo.Hp.ToString() + "[-]";
			else
				this.Status_Value[(int)eStatus.HpMax].text = targetHeroSlot.heroInfo.Hp.ToString();
			
			if(0 < AttackPower_Value)
				this.Status_Value[(int)eStatus.AttackPower].text = "[00ff00](+" + AttackPower_Value.ToString() + "%)[-] " + "[ff0000]" + targetHeroSlot.heroInfo.AttackPower.ToString() + "[-]";
			else
				this.Status_Value[(int)eStatus.AttackPower].text = targetHeroSlot.heroInfo.AttackPower.ToString();
			
			if(0 < DefensivePower_Value)
				this.Status_Value[(int)eStatus.DefensivePower].text = "[00ff00](+" + DefensivePower_Value.ToString() + "%)[-] " + "[ff0000]" + targetHeroSlot.heroInfo.DefensivePower.ToString() + "[-]";
			else
				this.Status_Value[(int)eStatus.DefensivePower].text = targetHeroSlot.heroInfo.DefensivePower.ToString();
			
			if(0 < MagicPower_Value)
				this.Status_Value[(int)eStatus.MagicPower].text = "[00ff00](+" + MagicPower_Value.ToString() + "%)[-] " + "[ff0000]" + targetHeroSlot.heroInfo.MagicPower.ToString() + "[-]";
			else
				this.Status_Value[(int)eStatus.MagicPower].text = targetHeroSlot.heroInfo.MagicPower.ToString();
			
			if(0 < MagicDefensivePower_Value)
				this.Status_Value[(int)eStatus.MagicDefensivePower].text = "[00ff00](+" + MagicDefensivePower_Value.ToString() + "%)[-] " + "[ff0000]" + targetHeroSlot.heroInfo.MagicDefensivePower.ToString() + "[-]";
			else
				this.Status_Value[(int)eStatus.MagicDefensivePower].text = targetHeroSlot.heroInfo.MagicDefensivePower.ToString();
		}
	}

    /// <summary>
    /// Builds one row per step from 1 to STEP_MAX. EssenceStempList is keyed by that 1-based step,
    /// and a step with no entry becomes an unlearned row with option none and value 0.
    /// </summary>
    IEnumerator Coroutine_CreateEssenceStempList()
    {
        for (int i = 0; i < HeroEssenceStempInfoDesc.STEP_MAX; i++)
        {
            int iStep = i + 1;
            GameObject Object = NGUITools.AddChild(Grid.gameObject, prefabItem);
            // Zero-padded to three digits, e.g. step 7 gives EssenceStemp_007, so the names sort
            // in step order.
            Object.name = string.Format("EssenceStemp_{0:D3}", iStep);
            UIItem_EssenceStempInfo script = Object.GetComponent<UIItem_EssenceStempInfo>();
            EssenceStempOptionInfo ItemInfo = new EssenceStempOptionInfo();
            ItemInfo.Clear();
            ItemInfo.Step = iStep;
			if(targetHeroSlot.heroInfo.EssenceStempList.ContainsKey(iStep) == true)
			{
				ItemInfo.Option = targetHeroSlot.heroInfo.EssenceStempList[iStep].OptionType;
				ItemInfo.OptionValue = targetHeroSlot.heroInfo.EssenceStempList[iStep].OptionValue;
				ItemInfo.bLearn = true;
			}
			else
			{
				ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.none;
				ItemInfo.OptionValue = 0;
				ItemInfo.bLearn = false;
			}
            script.SetItemInfo_Visit(ItemInfo);
            StempItemList[i] = Object;
        }
        // Lays out the grid once, after all rows have been added.
        Grid.repositionNow = true;
        yield break;
    }
	

	
	/// <summary>
	/// Touch stays disabled and the loading panel stays up until the row list is built; both are
	/// restored in reverse order at the end.
	/// </summary>
	public IEnumerator Coroutine_RefreshBaseInfo()
    {
        Player_Info.instance.useTouch(false);
		PanelRoot.Show<UIPanel_SyncLoading>();
		this.UpdateTargetHeroInfo();
        yield return StartCoroutine(Coroutine_CreateEssenceStempList());
		PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);

        yield break;
    }

	void OnClick_Exit()
	{
		PanelRoot.Hide<UIPanel_VisitEssenceStampInfo>();
	}

    #endregion
}
