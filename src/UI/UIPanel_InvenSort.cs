/*
 * Keeps the hero-list sort direction and key on a saved object in Player_Info, and shows them in
 * two labels with two drop-downs. Click handlers set CurrentSortLowUpper or CurrentSortType. A new
 * value is stored, and UpdateInfo closes both drop-downs, reloads the labels from locale keys and
 * asks each open list panel to re-sort. Picking the value already set only closes the drop-downs.
 */
using UnityEngine;

/// <summary>
/// Sort selector of the hero lists (inventory, hero book, material and visit inventories): a
/// low/upper order and a sort key, kept in Player_Info's SaveSort_HeroInven (the hero book's own
/// when isHeroBook is set). A change relabels the selectors and asks the open lists to re-sort.
/// </summary>
public class UIPanel_InvenSort : MonoBehaviour
{
	public enum eSortLowUpper
	{
		eLow,
		eUpper,
	}

	/// <summary>
	/// UpdateInfo builds locale keys from these names minus their first character, so eMagicAttack
	/// looks up Common.Sort.MagicAttack; renaming a member changes its key.
	/// </summary>
	public enum eSortType
	{
		eDefault = 0,
		eLv,
		eStrengthen,
		eClass,
		eAttack,
		eDefense,
		eHp,
		eMagicAttack,
		eMagicDefense,
	}

	public bool isHeroBook = false;

	public UILabel Label_LowUpperSelect;
	public UILabel Label_TypeSelect;

	public GameObject LowUpper_DropDown;
	public GameObject Type_DropDown;

	/// <summary>
	/// Looked up on every access, so changing isHeroBook switches the saved object used from then
	/// on.
	/// </summary>
	SaveSort_HeroInven SaveSort
	{
		get { return isHeroBook ? Player_Info.instance.SaveHeroBook : Player_Info.instance.SaveHeroInven; }
	}

	public eSortLowUpper CurrentSortLowUpper
	{
		get { return SaveSort.LowUpper; }
		set
		{
			// Assigning the current value skips the label update and re-sort and only closes the
			// drop-downs.
			if (SaveSort.LowUpper != value)
			{
				SaveSort.LowUpper = value;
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
		get { return SaveSort.Type; }
		set
		{
			if (SaveSort.Type != value)
			{
				SaveSort.Type = value;
				UpdateInfo();
			}
			else
			{
				LowUpper_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}

	void Start()
	{
		// Clear runs before UpdateInfo, so the first labels and re-sorts reflect the cleared saved
		// object.
		SaveSort.Clear();
		UpdateInfo();
	}

	void OnDestroy()
	{
		Label_LowUpperSelect = null;
		Label_TypeSelect = null;
		LowUpper_DropDown = null;
		Type_DropDown = null;
	}

	/// <summary>
	/// Both drop-downs close first, so any selection ends with neither one open.
	/// </summary>
	void UpdateInfo()
	{
		LowUpper_DropDown.SetActive(false);
		Type_DropDown.SetActive(false);

		Label_LowUpperSelect.text = LocaleString.Find(CurrentSortLowUpper == eSortLowUpper.eLow ? "Common.Class.Low" : "Common.Class.Upper");
		// Substring(1) relies on every eSortType name starting with one prefix character.
		Label_TypeSelect.text = LocaleString.Find("Common.Sort." + CurrentSortType.ToString().Substring(1));

		// A panel is re-sorted only when PanelRoot holds it, and every open list is asked
		// whichever saved object isHeroBook selects.
		if (PanelRoot.Contains<UIPanel_Inventory>())
			PanelRoot.Get<UIPanel_Inventory>().ReFreshHeroList_Sort();
		if (PanelRoot.Contains<UIPanel_HeroBook>())
			PanelRoot.Get<UIPanel_HeroBook>().ReFreshHeroList_Sort();
		if (PanelRoot.Contains<UIPanel_MaterialInventory>())
			PanelRoot.Get<UIPanel_MaterialInventory>().ReFreshHeroList_Sort();
		if (PanelRoot.Contains<UIPanel_VisitHeroInventory>())
			PanelRoot.Get<UIPanel_VisitHeroInventory>().ReFreshHeroList_Sort();
	}

	/// <summary>
	/// A click while the other drop-down is open only closes that one.
	/// </summary>
	void OnClick_LowUpperSelect()
	{
		if (Type_DropDown.activeSelf)
			Type_DropDown.SetActive(false);
		else
			LowUpper_DropDown.SetActive(!LowUpper_DropDown.activeSelf);
	}

	/// <summary>
	/// Mirrors OnClick_LowUpperSelect: an open direction drop-down is closed instead of opening
	/// this one.
	/// </summary>
	void OnClick_TypeSelect()
	{
		if (LowUpper_DropDown.activeSelf)
			LowUpper_DropDown.SetActive(false);
		else
			Type_DropDown.SetActive(!Type_DropDown.activeSelf);
	}

	void OnClick_Low() { CurrentSortLowUpper = eSortLowUpper.eLow; }
	void OnClick_Upper() { CurrentSortLowUpper = eSortLowUpper.eUpper; }

	void OnClick_Default() { CurrentSortType = eSortType.eDefault; }
	void OnClick_Lv() { CurrentSortType = eSortType.eLv; }
	void OnClick_Strengthen() { CurrentSortType = eSortType.eStrengthen; }
	void OnClick_Class() { CurrentSortType = eSortType.eClass; }
	void OnClick_Attack() { CurrentSortType = eSortType.eAttack; }
	void OnClick_Defense() { CurrentSortType = eSortType.eDefense; }
	void OnClick_Hp() { CurrentSortType = eSortType.eHp; }
	void OnClick_MagicAttack() { CurrentSortType = eSortType.eMagicAttack; }
	void OnClick_MagicDefense() { CurrentSortType = eSortType.eMagicDefense; }
}
