/*
 * Shows one premium lucky box shop entry and starts its purchase. UpdateInfo points the texture at
 * a sprite named from shop type and store product id; a click, throttled by the touch blocker,
 * asks guests to confirm before OnBuyLuckyBox hands the item to the lucky box shop panel.
 */
using UnityEngine;


public class UILuckyBox_ShopItem : MonoBehaviour
{
	public ShopItemInfo shopItemInfo{ get; set; }
	
	public UITextureFromAssetBundle shopTexture;
	
	void OnDestroy() {
		shopItemInfo = null;
		shopTexture = null;
	}
	
	public void UpdateInfo ()
	{
		if (shopItemInfo == null)
			return;
		
		this.shopTexture.assetBundleName = "Premium";
		// For example, shop_type A and product id x1 give sprite name A_x1.
		this.shopTexture.spriteName = shopItemInfo.shop_type + "_" + shopItemInfo.StoreProductId;
	}
	
	void OnClick_BuyPremiumLuckyBox ()
	{
		if (this.shopItemInfo == null)
			return;
		
		
		// 클릭 제한, 0.4초 간 제한
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;		

		if( GameOption.isGuestLogin)
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(
				LocaleString.Find("Shop.GuestLogin.Wanning"),
				this.OnBuyLuckyBox,
				null,
				LocaleString.Find("Level.Window.Yes"),
				LocaleString.Find("Level.Window.No"));
		}
		else
			OnBuyLuckyBox ();
	}
	
	void OnBuyLuckyBox ()
	{
		PanelRoot.Get<UIPanel_LuckyBoxShop>().BuyLuckyBox(shopItemInfo);
	}
	
}
