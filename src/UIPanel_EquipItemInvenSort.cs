/*
 * Tracks the selected equip category tab and, whenever it changes, asks an open equip inventory
 * panel to reset its mode and re-sort its list. Each radio handler ignores the deactivation call
 * and passes its category through showTab to the private setter.
 */
using UnityEngine;

public class UIPanel_EquipItemInvenSort : MonoBehaviour 
{
	public enum eSortType
	{
		eNone							= 0,
		eWeapon,
		eArmor,
		eAccessory,
		eManufacture,
	}

	private eSortType						currentSortType							= eSortType.eNone;

	public eSortType 						CurrentSortType 
	{ 
		get			{ return currentSortType; }
		// The setter skips equal values, so clicking the current tab again does not re-sort.
		// Because the start value is eNone, the first tab click always triggers a refresh.
		private set 
		{
			if(currentSortType != value) 
			{ 
				currentSortType = value;
				
				UpdateInfo();
			}
		}
	}

	private void UpdateInfo()
	{
		// Without an inventory panel, the sort type still changes, but nothing is refreshed.
		if(PanelRoot.Contains<UIPanel_EquipItemInventory>())
		{
			//SetMode
			PanelRoot.Get<UIPanel_EquipItemInventory>().SetMode();
			
			PanelRoot.Get<UIPanel_EquipItemInventory>().ReFreshEquipItemList_Sort();
		}
	}

	public void OnClick_Radio_Weapon(bool isActive)
	{
		if(isActive == false)
			return;

		showTab(eSortType.eWeapon);
	}
	
	public void OnClick_Radio_Defensive(bool isActive)
	{
		if(isActive == false)
			return;

		showTab(eSortType.eArmor);
	}
	
	public void OnClick_Radio_Accessory(bool isActive)
	{
		if(isActive == false)
			return;

		showTab(eSortType.eAccessory);
	}
	
	public void OnClick_Radio_Manufacture(bool isActive)
	{
		if(isActive == false)
			return;

		showTab(eSortType.eManufacture);
	}

	private void showTab(eSortType tabState)
	{
		CurrentSortType = tabState;
	}
}
