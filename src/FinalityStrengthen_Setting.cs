/*
 * Drives the view where the player picks one of five stat options for the target hero's essence
 * stamp at the current step, shows the step's gold, essence and karma costs against the player's
 * holdings, and submits the choice. The owning panel sets StepLevel, CurLearnOption, SelectOption
 * and CurOptionValue, then calls SetStepLevel, Coroutine_CreateEssenceStempOptionList and
 * RefreshMaterilaIInfo in that order. The last two both look up the price record keyed by
 * StepLevel. Accepting asks for confirmation, sends the learn-or-change request with the step and
 * selected option, and on success waits for the panel to return to the base view. Cancelling can
 * open a shop popup when some cost exceeded holdings during a material refresh.
 */
using UnityEngine;
using System.Collections;
using System;
using GameTable.ItemData;
using Teldetec.Framework.Stage;
using GameTable;
using Teldetec.GameCore;

public class FinalityStrengthen_Setting : MonoBehaviour 
{
	[SerializeField]
	private UIDraggablePanel DragPanel;

	[SerializeField]
	private UIGrid Grid;

	[SerializeField]
	private GameObject prefabItem;

	public UILabel Label_StepLevel;

	public GameObject Button_Accept;

    /// <summary>
    /// Set true by RefreshMaterilaIInfo when any displayed cost exceeds what the player holds, and
    /// read by Coroutine_Cancel to decide on the shop popup. No code in this class sets it back to
    /// false.
    /// </summary>
    private bool SetCRM = false;
    private int m_CurStepLevel;
    public int StepLevel
    {
        get { return m_CurStepLevel; }
        set { m_CurStepLevel = value; }
    }
    private float m_CurOptionValue = 0;
    public float CurOptionValue
    {
        get { return m_CurOptionValue; }
        set { m_CurOptionValue = value; }
    }

	/// <summary>
	/// Holds the spawned option rows by position. The build loop fills indices 0 through 4, so the
	/// sixth slot stays null.
	/// </summary>
	private GameObject[] OptionList = new GameObject[6];
	private Record_HeroEssenceStempInfo.eOption m_CurLearnOption = Record_HeroEssenceStempInfo.eOption.none;  //当前已修得选项，如果没有修得是none
	public Record_HeroEssenceStempInfo.eOption CurLearnOption
	{
		get { return m_CurLearnOption; }
		set { m_CurLearnOption = value; }
	}
    
    private Record_HeroEssenceStempInfo.eOption m_SelectOption = Record_HeroEssenceStempInfo.eOption.none;  //当前已选中选项，如果没有选中是none
    public Record_HeroEssenceStempInfo.eOption SelectOption
	{
		get { return m_SelectOption; }
		set { m_SelectOption = value; }
	}
	public UIItem_Material[] MaterialItem = new UIItem_Material[3];

	private System.Collections.Generic.List<EssenceStempOptionInfo> m_OptionInfoList = new System.Collections.Generic.List<EssenceStempOptionInfo>();

	void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		prefabItem = null;
		OptionList = null;
		Label_StepLevel = null;
		Button_Accept = null;
		MaterialItem = null;
	}

	/// <summary>
	/// Rebuilds the option rows from scratch. It clears the grid and the info list, looks up the
	/// price record for the current step, and spawns one row per option value 1 through 5, each
	/// carrying the step's essence and karma cost. With no record for the step, the grid is left
	/// empty. The body never yields before its final yield break, so StartCoroutine runs it to
	/// completion at once and the caller sees the updated SelectOption right after.
	/// </summary>
	public IEnumerator Coroutine_CreateEssenceStempOptionList()
	{
		DeleteAllList();
		m_OptionInfoList.Clear();

		Record_HeroEssenceStampPriceInfo recordInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Price_Info", m_CurStepLevel) as Record_HeroEssenceStampPriceInfo;
		if (recordInfo != null)
		{
            int iIndex = 0;
			for (int iOption = 1; iOption < 6; iOption++)
			{
				GameObject Object = NGUITools.AddChild(Grid.gameObject, prefabItem);
                // Rows are named by option number padded to three digits; for example, option 2
                // becomes EssenceStemp_002.
                Object.transform.name = string.Format("EssenceStemp_{0:D3}", iOption);
                UIItem_EssenceStempOption script = Object.GetComponent<UIItem_EssenceStempOption>();
                
                EssenceStempOptionInfo ItemInfo = new EssenceStempOptionInfo();
				ItemInfo.Clear();
				ItemInfo.Step = m_CurStepLevel;
				ItemInfo.NeedEssence = recordInfo.Essence;
				ItemInfo.NeedKarma = recordInfo.Karma;
				// Each loop value is cast to eOption and copied only if it matches one of the five
				// listed cases; otherwise Option keeps whatever Clear left.
				switch ((Record_HeroEssenceStempInfo.eOption)iOption)
				{ 
					case Record_HeroEssenceStempInfo.eOption.HpMax:
						ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.HpMax;
						break;
					case Record_HeroEssenceStempInfo.eOption.AttackPower:
						ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.AttackPower;
						break;
					case Record_HeroEssenceStempInfo.eOption.MagicPower:
						ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.MagicPower;
						break;
					case Record_HeroEssenceStempInfo.eOption.DefensivePower:
						ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.DefensivePower;
						break;
					case Record_HeroEssenceStempInfo.eOption.MagicDefensivePower:
						ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.MagicDefensivePower;
						break;
				}
				// A learned option marks its row as learned and overwrites SelectOption before the
				// selection check below, so that row shows as selected. Rows built earlier in the
				// loop were compared against the previous SelectOption.
				if (ItemInfo.Option == m_CurLearnOption)
				{
					ItemInfo.bLearn = true;
					m_SelectOption = m_CurLearnOption;
				}
				if (iOption == (int)m_SelectOption)
				{
					script.IsSelect = true;
				}
				else
				{
					script.IsSelect = false;
				}
				
				script.itemInfo = ItemInfo;
				script.UpdateInfo();
				OptionList[iIndex] = Object;
                iIndex++;
			}
		}

		// grid 재정렬후 scroll 정리
		DragPanel.GetComponent<UIDraggablePanel>().enabled = false;
		Grid.repositionNow = true;
		yield break;
	}

	/// <summary>
	/// Destroys every child of the grid immediately. It walks from the last index down so each
	/// GetChild(i) still refers to an existing child after later ones are removed, and returns at
	/// once when the grid has no children.
	/// </summary>
	private void DeleteAllList()
	{
		int count = Grid.transform.childCount;
		if (0 >= count)
			return;

		UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(Grid.gameObject);
		// The parent panel's widgetsAreStatic flag is turned off during removal and restored to
		// its previous value afterwards.
		bool flag = uIPanel.widgetsAreStatic;
		uIPanel.widgetsAreStatic = false;
		for (int i = count - 1; 0 <= i; i--)
		{
			var child = Grid.transform.GetChild(i);
			if (child == null)
				continue;

			var obj = child.gameObject;
			if (obj == null)
				continue;

			NGUITools.DestroyImmediate(obj);
		}
		Grid.transform.DetachChildren();
		uIPanel.widgetsAreStatic = flag;
	}

	/// <summary>
	/// Updates selection highlighting on the existing rows without rebuilding them. Each non-null
	/// row is marked selected when its option equals SelectOption and is then redrawn. Only the
	/// five slots the build loop filled are visited.
	/// </summary>
	public void RefreshEssenceStempOptionList()
	{
		int iIndex = 0;
		for (int iOption = 1; iOption < 6; iOption++)
		{
			if (OptionList[iIndex])
			{
				UIItem_EssenceStempOption script = OptionList[iIndex].GetComponent<UIItem_EssenceStempOption>();
				if (script.itemInfo.Option == m_SelectOption)
				{
					script.IsSelect = true;
				}
				else
				{
					script.IsSelect = false;
				}

				script.UpdateInfo();
			}
			iIndex++;
		}
	}

	public void SetStepLevel()
	{
		// The bonus suffix is shown only when an option is learned and its value is positive. For
		// step 3 and value 5, the text is 3 and the localized step label, then a [00ff00] section
		// holding the localized option name and +5%, closed by [-].
		if (CurLearnOption != Record_HeroEssenceStempInfo.eOption.none && 0.0f < m_CurOptionValue)
		{
			Label_StepLevel.text = m_CurStepLevel.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step") + " [00ff00]( " + LocaleString.Find("Lobby.FinalStrengthen.Option." + m_CurLearnOption.ToString()) + " " + "+" + m_CurOptionValue + "% )[-]";
		}
		else
		{
			Label_StepLevel.text = m_CurStepLevel.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
		}
	}

	/// <summary>
	/// Recomputes the three cost slots and the accept button state from the price record for
	/// StepLevel and the player's gold, karma and element essence. Slot 0 is gold, slot 1 is the
	/// essence matching the target hero's element and slot 2 is karma. When no record exists, the
	/// slots stay cleared and accept is disabled.
	/// </summary>
	public void RefreshMaterilaIInfo()
	{
		MaterialItem[0].Clear();
		MaterialItem[1].Clear();
		MaterialItem[2].Clear();
		HeroInfo heroInfo = PanelRoot.Get<UIPanel_FinalityStrengthen>().TargetHeroInfo;

		Record_HeroEssenceStampPriceInfo recordInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Price_Info", m_CurStepLevel) as Record_HeroEssenceStampPriceInfo;
		if (recordInfo != null)
		{
			int essenceAmount = 0;
			int eMaterial = 0;
			// The hero's element picks both the essence material number passed to CreateItem and
			// the player's matching essence balance; an element outside these four cases leaves
			// both at 0.
			switch (heroInfo.Type)
			{ 
				case Hero_Formula_Info.eType.Fire:
					eMaterial = 3;
					essenceAmount = Player_Info.instance.FireEssence;
					break;
				case Hero_Formula_Info.eType.Ice:
					eMaterial = 0;
					essenceAmount = Player_Info.instance.IceEssence;
					break;
				case Hero_Formula_Info.eType.Electric:
					eMaterial = 1;
					essenceAmount = Player_Info.instance.ElectricEssence;
					break;
				case Hero_Formula_Info.eType.Earth:
					eMaterial = 2;
					essenceAmount = Player_Info.instance.EarthEssence;
					break;
			}
			int karmaAmount = Player_Info.instance.Karma;
			long goldAmount = Player_Info.instance.Gold;

			// Gold is shown only for steps with a positive gold cost, and the affordability check
			// below then leaves gold out.
			if (0 < recordInfo.Gold)
			{
				MaterialItem[0].itemInfo = CreateItem(MaterialItemInfo.eType.gold, 4, (int)recordInfo.Gold);
				MaterialItem[0].UpdateFinalityStrengthenInfo(goldAmount);
				MaterialItem[0].UpdateInfo();
			}

			MaterialItem[1].itemInfo = CreateItem(MaterialItemInfo.eType.essence, eMaterial, (int)recordInfo.Essence);
			MaterialItem[1].UpdateFinalityStrengthenInfo(essenceAmount);
			MaterialItem[1].UpdateInfo();
			MaterialItem[2].itemInfo = CreateItem(MaterialItemInfo.eType.karma, 4, (int)recordInfo.Karma);
			MaterialItem[2].UpdateFinalityStrengthenInfo(karmaAmount);
			MaterialItem[2].UpdateInfo();

			// True when the selected option is the learned one and its current value has reached
			// the table's ValueRate_Max for that option, for example a learned value of 10 against
			// a maximum of 10. Accept is then disabled even when every cost is covered.
			bool bSameMaxvalue = false;
            Record_HeroEssenceStempInfo Row = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", (int)m_SelectOption) as Record_HeroEssenceStempInfo;
            if (Row != null && m_CurLearnOption == m_SelectOption)
            {
                if (Row.ValueRate_Max <= m_CurOptionValue)
                {
                    bSameMaxvalue = true;
                }
            }


			// Accept is enabled only when every shown cost is covered, an option is selected and
			// bSameMaxvalue is false. For example, an essence cost of 50 with 40 held sets SetCRM
			// and disables accept.
			if (0 >= recordInfo.Gold)
			{
				if (MaterialItem[1].itemInfo.ItemCount > essenceAmount || MaterialItem[2].itemInfo.ItemCount > karmaAmount)
				{
					SetCRM = true;
				}

				if (MaterialItem[1].itemInfo.ItemCount <= essenceAmount && MaterialItem[2].itemInfo.ItemCount <= karmaAmount
					&& m_SelectOption != Record_HeroEssenceStempInfo.eOption.none)
				{
					if (bSameMaxvalue == true)
					{
						Button_Accept.GetComponent<UIButton>().isEnabled = false;
					}
					else
					{
						Button_Accept.GetComponent<UIButton>().isEnabled = true;
					}
				}
				else
				{
					Button_Accept.GetComponent<UIButton>().isEnabled = false;
				}
			}
			else
			{
				if (MaterialItem[0].itemInfo.ItemCount > goldAmount || MaterialItem[1].itemInfo.ItemCount > essenceAmount || MaterialItem[2].itemInfo.ItemCount > karmaAmount)
				{
					SetCRM = true;
				}

				if (MaterialItem[0].itemInfo.ItemCount <= goldAmount && MaterialItem[1].itemInfo.ItemCount <= essenceAmount && MaterialItem[2].itemInfo.ItemCount <= karmaAmount
					&& m_SelectOption != Record_HeroEssenceStempInfo.eOption.none)
				{
					if (bSameMaxvalue == true)
					{
						Button_Accept.GetComponent<UIButton>().isEnabled = false;
					}
					else
					{
						Button_Accept.GetComponent<UIButton>().isEnabled = true;
					}
				}
				else
				{
					Button_Accept.GetComponent<UIButton>().isEnabled = false;
				}
			}
		}
		else
		{
			Button_Accept.GetComponent<UIButton>().isEnabled = false;
		}
	}

	/// <summary>
	/// Builds a cost entry: the material number is cast straight to eMaterialType, and ItemCount
	/// holds the required amount that RefreshMaterilaIInfo compares with holdings.
	/// </summary>
	public MaterialItemInfo CreateItem(MaterialItemInfo.eType i_Type, int i_Material, int i_Count)
	{
		MaterialItemInfo temp = new MaterialItemInfo();
		temp.Type = i_Type;
		temp.MaterialType = (Record_HeroEssenceStampPriceInfo.eMaterialType)i_Material;
		temp.ItemCount = i_Count;
		return temp;
	}

	void OnClick_Accept()
	{
        // When TryLock returns false, the click is dropped without showing the dialog.
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

		// Only the yes answer has a handler, OnAccept; the no handler is passed as null.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.FinalStrengthen.Do"), OnAccept, null, string.Empty, string.Empty);
	}

	void OnAccept()
	{
		StartCoroutine(Coroutine_EssenceStemp_Create());
	}

    IEnumerator Coroutine_EssenceStemp_Create()
    {
		// Touch input is switched off while the request runs.
		Player_Info.instance.useTouch(false);
		// isNew is 1 when no option has been learned yet and 0 when an existing option is being
		// changed.
		byte isNew = 1;
        if (m_CurLearnOption != Record_HeroEssenceStempInfo.eOption.none)
        {
            isNew = 0;
        }

		UIPanel_FinalityStrengthen panelFinalityStrengthen = PanelRoot.Get<UIPanel_FinalityStrengthen>();
		HeroInfo targetHero = panelFinalityStrengthen.TargetHeroInfo;

		// Step and option are narrowed to bytes for the request, and the coroutine waits for it to
		// finish.
		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_ULTIMATE_U(targetHero, isNew, (byte)m_CurStepLevel, (byte)m_SelectOption));
        // A nonzero errorCode ends the coroutine here, leaving this view shown.
        if (Player_Info.instance.errorCode != 0)
            yield break;

        yield return StartCoroutine(panelFinalityStrengthen.Coroutine_GotoBase());
		
		Player_Info.instance.useTouch(true);
		gameObject.SetActive(false);
	}
	void OnClick_Cancel()
	{
		StartCoroutine(Coroutine_Cancel());
	}
	IEnumerator Coroutine_Cancel()
	{
		Player_Info.instance.useTouch(false);
		UIPanel_FinalityStrengthen Panel = PanelRoot.Get<UIPanel_FinalityStrengthen>();
		if (null == Panel)
		{
			Player_Info.instance.useTouch(true);
			yield break;
		}

        // The shop popup opens only if some cost was unaffordable on a material refresh.
        if (SetCRM)
        {
            CRMManager.instance.SetCrmDay(CRMManager.E_CRM_TYPE.FinalityStrengthen);
            CRMManager.instance.ShowPopupShop();
        }
       
		yield return StartCoroutine(Panel.Coroutine_GotoBase());
		Player_Info.instance.useTouch(true);
		gameObject.SetActive(false);		
	}
}
