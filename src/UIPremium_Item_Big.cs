/*
 * Displays one premium shop item as an icon plus a localized description. Setting CurrentIcon
 * hides every icon in IconList, shows the one for that kind and formats the description with the
 * stored quantity. Setting Quantity alone redraws nothing, so it must be set before CurrentIcon
 * for the label to show the new amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPremium_Item_Big : MonoBehaviour 
{
	/// <summary>
	/// Order matters: apart from DailyGem and HeroGachaMaxLevel, each value's number is the
	/// IconList index of its icon.
	/// </summary>
	public enum eIconIndex
	{
		Gold,
		Gem,
		HeroGacha,
		PigGacha,
		HighRGBRuneGacha,
		HighGoldRuneGacha,
        RedRuneGacha_4Grade,
        BlueRuneGacha_4Grade,
        GreenRuneGacha_4Grade,
        GoldRuneGacha_4Grade,
		Stamina,
		HonorPoint,
		StaminaPotion,
		ExpPotion,
		GoldPotion,
		DailyGem,
		HeroGachaMaxLevel,
		MAX,
	}	

	private int quantity;	// 수량

	private eIconIndex currentIcon;	// 현재 아이콘

	/// <summary>
	/// Icon objects indexed by eIconIndex; GoldPotion, the highest index used, needs at least 15
	/// entries.
	/// </summary>
	public List<GameObject> IconList = new List<GameObject>();

	public UILabel Label_Desc;
	
	public int Quantity
	{
		set 
		{ 
			quantity = value;
		} 
		get 
		{ 
			return quantity;
		} 
	}

	public eIconIndex CurrentIcon
	{
		set 
		{ 
			currentIcon = value;
			
			UpdateIcon();
		} 
		get 
		{ 
			return currentIcon;
		} 
	} 

	void OnDestroy()
	{
		IconList = null;
		Label_Desc = null;
	}	
	
	private void UpdateIcon()
	{
		foreach(GameObject icon in IconList)
		{
			icon.SetActive(false);
		}

		// MoneyKind에 맞는 캐릭터를 보여준다.
		int index = (int)currentIcon;
		
		// DailyGem reuses the Gem icon (index 1), and HeroGachaMaxLevel reuses the HeroGacha icon
		// (index 2).
		if(currentIcon == eIconIndex.DailyGem)
			index = 1;
		
		if(currentIcon == eIconIndex.HeroGachaMaxLevel)
			index = 2;

		IconList[index].SetActive(true);
		
		// Each case fills its locale format with quantity as {0}; MAX has no case and leaves the
		// label unchanged.
		switch(currentIcon)
		{
			case eIconIndex.Gold:
				{
					// Formats gold with group separators, e.g. 1234567 becomes 1,234,567 in
					// cultures that use commas.
					string goldString = string.Format("{0:#,0}", quantity);
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.Gold"),goldString);
				}break;
				
			case eIconIndex.Gem:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.Gem"),quantity);
				}break;
				
			case eIconIndex.HeroGacha:
				{			
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HeroGachaPass"),quantity);	
				}break;
				
			case eIconIndex.PigGacha:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.PigPass"),quantity);					
				}break;
				
			case eIconIndex.HighRGBRuneGacha:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HighRGBRunePass"),quantity);					
				}break;
				
			case eIconIndex.HighGoldRuneGacha:
				{			
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HighGoldRunePass"),quantity);
				}break;

            case eIconIndex.RedRuneGacha_4Grade:
                {
                    Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4RedRunePass"), quantity);
                } break;

            case eIconIndex.BlueRuneGacha_4Grade:
                {
                    Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4BlueRunePass"), quantity);
                } break;

            case eIconIndex.GreenRuneGacha_4Grade:
                {
                    Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4GreenRunePass"), quantity);
                } break;

            case eIconIndex.GoldRuneGacha_4Grade:
                {
                    Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4GoldRunePass"), quantity);
                } break;

			case eIconIndex.Stamina:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.Stamina"),quantity);					
				}break;
				
			case eIconIndex.HonorPoint:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HonorPoint"),quantity);					
				}break;
				
			case eIconIndex.StaminaPotion:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.StaminaPotion"),quantity);					
				}break;
				
			case eIconIndex.ExpPotion:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.ExpPotion"),quantity);					
				}break;
				
			case eIconIndex.GoldPotion:
				{
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.GoldPotion"),quantity);					
				}break;
				
			case eIconIndex.DailyGem:
				{
					// The daily gem text is used as it is, without the quantity.
					Label_Desc.text = LocaleString.Find("Shop.Premium.DailyGem");				
				}break;
					
			case eIconIndex.HeroGachaMaxLevel:
				{			
					Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HeroGachaPassMaxLevel"),quantity);				
				}break;
		}
	}	
}
