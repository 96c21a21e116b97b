/*
 * Holds the rune inventory's class order and type filter choices and shows them as two dropdown
 * selectors. Changing either choice relabels both selectors and closes the dropdowns. It then asks
 * whichever of UIPanel_RuneInventory and UIPanel_RuneConvertInventory is present to re-sort. Only
 * one dropdown is open at a time, and neither opens while UIPanel_RuneSetting is in select mode.
 */
using UnityEngine;

public class UIPanel_RuneInvenSort : MonoBehaviour
{
	public enum eSortClassLowUpper
	{
		eClassLow,
		eClassUpper,
	}

	public enum eSortType
	{
		eAll = 0,
		eRed,
		eGreen,
		eBlue,
		eGold,
		eLucky,
		eKing,
		eNormal,
		eLocked
	}
	
	/// <summary>
	/// Defaults are low class order and all types, and Start puts them on the labels.
	/// </summary>
	private eSortClassLowUpper currentClassSortLowUpper = eSortClassLowUpper.eClassLow;
	private eSortType currentSortType = eSortType.eAll;

	public UILabel Label_LowUpperSelect;
	public UILabel Label_TypeSelect;

	public GameObject LowUpper_DropDown;
	public GameObject Type_DropDown;

	/// <summary>
	/// Public setter, unlike CurrentSortType's. Picking the value already shown only closes both
	/// dropdowns.
	/// </summary>
	public eSortClassLowUpper CurrentClassSortLowUpper
	{
		get { return currentClassSortLowUpper; }
		set
		{
			if(currentClassSortLowUpper != value)
			{
				currentClassSortLowUpper = value;
				UpdateInfo();
			}
			else
			{
				LowUpper_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}
	public eSortType CurrentSortType
	{
		get { return currentSortType; }
		private set 
		{
			if(currentSortType != value)
			{
				currentSortType = value;
				UpdateInfo();
			}
			else
			{
				LowUpper_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}

	private void Start()
	{
		UpdateInfo();
	}

    private void OnDestroy()
    {
        this.Label_LowUpperSelect = null;
        this.Label_TypeSelect = null;
        this.LowUpper_DropDown = null;
        this.Type_DropDown = null;
    
    }

	void UpdateInfo()
	{
		LowUpper_DropDown.SetActive(false);
		Type_DropDown.SetActive(false);
		
		switch(currentClassSortLowUpper)
		{
			case eSortClassLowUpper.eClassLow:
				Label_LowUpperSelect.text = LocaleString.Find("Common.Class.Low");
				break;
			case eSortClassLowUpper.eClassUpper:
				Label_LowUpperSelect.text = LocaleString.Find("Common.Class.Upper");
				break;
		}
		
		switch(currentSortType)
		{
			case eSortType.eAll:
				Label_TypeSelect.text = LocaleString.Find("Common.All");
				break;
			case eSortType.eRed:
				Label_TypeSelect.text = LocaleString.Find("Common.RedRune");
				break;
			case eSortType.eGreen:
				Label_TypeSelect.text = LocaleString.Find("Common.GreenRune");
				break;
			case eSortType.eBlue:
				Label_TypeSelect.text = LocaleString.Find("Common.BlueRune");
				break;
			case eSortType.eGold:
				Label_TypeSelect.text = LocaleString.Find("Common.GoldRune");
				break;
			case eSortType.eLucky:
				Label_TypeSelect.text = LocaleString.Find("Common.LuckyRune");
				break;
			case eSortType.eKing:
				Label_TypeSelect.text = LocaleString.Find("Common.KingRune");
				break;
			case eSortType.eNormal:
				Label_TypeSelect.text = LocaleString.Find("Common.NormalRune");
				break;
			case eSortType.eLocked:
				Label_TypeSelect.text = LocaleString.Find("Common.LockedRune");
				break;
		}

		// Each inventory panel is refreshed only if present, so this panel works under either one.
		if(PanelRoot.Contains<UIPanel_RuneInventory>())
			PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList_Sort();

		if(PanelRoot.Contains<UIPanel_RuneConvertInventory>())
			PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_Sort();
	}

	private void OnClick_LowUpperSelect()
	{
		// While the setting panel is selecting a rune, both selectors stay closed.
		if(PanelRoot.Contains<UIPanel_RuneSetting>() == true &&  PanelRoot.Get<UIPanel_RuneSetting>().IsSelectMode == true)
			return;

		// A click while the other dropdown is open only closes that one, so a second click is
		// needed to open this one.
		if(Type_DropDown.activeSelf)
		{
			Type_DropDown.SetActive(false);
		}
		else
		{
			if(LowUpper_DropDown.activeSelf)
				LowUpper_DropDown.SetActive(false);
			else
				LowUpper_DropDown.SetActive(true);
		}
	}

	private void OnClick_Low()
	{
		CurrentClassSortLowUpper = eSortClassLowUpper.eClassLow;
	}

	private void OnClick_Upper()
	{
		CurrentClassSortLowUpper = eSortClassLowUpper.eClassUpper;
	}

	private void OnClick_TypeSelect()
	{
		if(PanelRoot.Contains<UIPanel_RuneSetting>() == true &&  PanelRoot.Get<UIPanel_RuneSetting>().IsSelectMode == true)
			return;

		// Same toggle rule as OnClick_LowUpperSelect, with the roles of the two dropdowns swapped.
		if(LowUpper_DropDown.activeSelf)
		{
			LowUpper_DropDown.SetActive(false);
		}
		else
		{
			if(Type_DropDown.activeSelf)
				Type_DropDown.SetActive(false);
			else
				Type_DropDown.SetActive(true);
		}
	}

	private void OnClick_All()
	{
		CurrentSortType = eSortType.eAll;
	}

	private void OnClick_Red()
	{
		CurrentSortType = eSortType.eRed;
	}

	private void OnClick_Green()
	{
		CurrentSortType = eSortType.eGreen;;
	}

	private void OnClick_Blue()
	{
		CurrentSortType = eSortType.eBlue;
	}

	private void OnClick_Gold()
	{
		CurrentSortType = eSortType.eGold;
	}
	
	private void OnClick_Lucky()
	{
		CurrentSortType = eSortType.eLucky;
	}

	private void OnClick_King()
	{
		CurrentSortType = eSortType.eKing;
	}

	private void OnClick_Normal()
	{
		CurrentSortType = eSortType.eNormal;
	}

	private void OnClick_Locked()
	{
		CurrentSortType = eSortType.eLocked;
	}
}
