/*
 * Shows a free-gem offer card and forwards clicks to the store panel. UpdateInfo clears both
 * labels and then fills them from shopItemInfo, which must be set first; OnClick_GetFreeGem passes
 * that item to UIPanel_Store.GemFreeGem.
 */
using UnityEngine;
using System;

public class UIFreeGem_ShopItem : MonoBehaviour
{
	public UILabel						label_Title;
	public UILabel						label_Desc;

	private ShopItemInfo				_ShopItemInfo;
	public ShopItemInfo					shopItemInfo{get{return _ShopItemInfo;}set{_ShopItemInfo = value;}}

	void OnDestroy()
	{		
		label_Title				= null;
		label_Desc				= null;

		_ShopItemInfo			= null;
	}
	
	public	void	UpdateInfo()
	{
		label_Title.text		= string.Empty;
		label_Desc.text			= string.Empty;

		Update_GemInfo();
	}	

	void Update_GemInfo()
	{
		// The title is the localized TitleKey, a space and the item's Index; for example, Index 3
		// gives "<title> 3".
		label_Title.text        = LocaleString.Find(shopItemInfo.TitleKey) + " " + shopItemInfo.Index.ToString();
		label_Desc.text			= LocaleString.Find(shopItemInfo.DescKey);
	}

	void OnClick_GetFreeGem()
	{
		PanelRoot.Get<UIPanel_Store>().GemFreeGem(shopItemInfo);
	}
}
