/*
 * Shows one package in a Friday shop as an asset-bundle texture and sends purchases to
 * UIPanel_FridayShop. UpdateInfo picks the texture from the package's shop_type and product_id.
 * ShowSoldOut marks the card as sold and disables its button, and OnClick_BuyFridayItem asks guest
 * users to confirm before buying. OnQuitFridayShop closes the shop and hides the menu entries that
 * lead to it.
 */
using UnityEngine;

public class UIFriday_ShopItem : MonoBehaviour
{
	public	UITextureFromAssetBundle	shopTexture;	
	public  GameObject					label_soldOut;

	private PackageItemInfo				_PackageItemInfo;
	public PackageItemInfo				packageItemInfo{get{return _PackageItemInfo;}set{_PackageItemInfo = value;}}

	void OnDestroy()
	{		
		_PackageItemInfo			= null;
		shopTexture					= null;
		label_soldOut				= null;
	}
	
	public	void	UpdateInfo()
	{
		if(packageItemInfo == null)
			return;
		if(null == shopTexture)
			return;
	
		shopTexture.assetBundleName = "Premium";
		// The sprite name joins shop_type and product_id with an underscore, so "A" and "7" give
		// "A_7". The texture is enabled only when product_id is non-empty and is never disabled
		// here.
		shopTexture.spriteName		= packageItemInfo.shop_type + "_" + packageItemInfo.product_id;
		
		if(string.IsNullOrEmpty(packageItemInfo.product_id) == false)
			shopTexture.enabled = true;
	}
	
	public void ShowSoldOut()
	{
		if(label_soldOut == null)
			return;
		
		label_soldOut.SetActive(true);
		
		// Requires a UIButton on this same GameObject. The select-state new icon is hidden as
		// well, if it is assigned.
		gameObject.GetComponent<UIButton>().isEnabled	= false;

		if(RootScript.Get<UIEventReceiver_SelectCharState>().FridayShopNew_Icon != null)
			RootScript.Get<UIEventReceiver_SelectCharState>().FridayShopNew_Icon.SetActive(false);
	}
	
	void OnClick_BuyFridayItem()
	{		
		if(packageItemInfo == null)
			return;
		
		if(!UITouchBlocker.TryLock(0.4f))
			return;
		
		// Guests get a Yes/No warning whose callback is OnBuyFridayItem; other users buy directly.
		if(GameOption.isGuestLogin)
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"), new UIPanel_Message_YesNo_Sub.on_Callback(OnBuyFridayItem), null, LocaleString.Find("Level.Window.Yes"), LocaleString.Find("Level.Window.No"));
			return;
		}
		OnBuyFridayItem();
	}
	
	void OnBuyFridayItem()
	{
		PanelRoot.Get<UIPanel_FridayShop>().BuyFridayItem(packageItemInfo);
	}
	
	void OnQuitFridayShop()
	{
		// Clears the open flag and hides the panel, then hides the top-menu Friday button if it
		// exists and closes MenuPopup[21] if it is active.
		GameOption.openfridayshop = false;				
		PanelRoot.Hide<UIPanel_FridayShop>();
		
		if(PanelRoot.Show<UIPanel_TopMenu>().Button_ShopFriday != null)
			PanelRoot.Show<UIPanel_TopMenu>().Button_ShopFriday.SetActive(false);
		
		if(NGUITools.GetActive(RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[21].gameObject))
			RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[21].gameObject.SetActive(false);
	}
}
