/*
 * Shows one shop entry and starts its purchase. A caller fills shopItemInfo, then calls
 * UpdateInfo, which sets localized text, puts the stone icon left of the price and turns on the
 * icon objects matching the item type. A click checks the touch lock and the stone balance, then
 * hands the item to the store panel's dimension gacha.
 */
using UnityEngine;

public class UIDimension_ShopItem : MonoBehaviour {
        
	public UILabel label_Title;
	public UILabel label_Desc;
	public UILabel label_SubDesc;
	public UISprite sprite_dimensionStone;
	public UILabel label_dimensionStone;
    public GameObject RuneRGB;
    public GameObject RuneGold;
    public GameObject pieceA;
    public GameObject pieceB;
    public GameObject enchantWeapon;
    public GameObject enchantArmor;
    public GameObject enchantAcc;

    public ShopItemInfo shopItemInfo = new ShopItemInfo();

    void OnDestroy()
	{
		label_Title 			= null;
		label_Desc  			= null;
		label_SubDesc 			= null;
		sprite_dimensionStone 	= null;
		label_dimensionStone  	= null;
		
		shopItemInfo			= null;

        RuneRGB = null;
        RuneGold = null;
        pieceA = null;
        pieceB = null;

        enchantWeapon = null;
        enchantArmor = null;
        enchantAcc = null;
    }
	
	public void UpdateInfo()
	{
        label_Title.text 				= LocaleString.Find( shopItemInfo.TitleKey );
        // The localized description is a format string whose {0} receives Quantity.
        label_Desc.text					= string.Format(LocaleString.Find( shopItemInfo.DescKey ), shopItemInfo.Quantity).ToString();
		label_dimensionStone.text  		= shopItemInfo.Price.ToString();
		// Treats the label position as its centre: label x 100, scale 20 and relativeSize 3 give
		// width 60 and a left edge of 70, and an icon scale of 30 puts the icon at 40.
		float originalPosX = label_dimensionStone.transform.localPosition.x - label_dimensionStone.transform.localScale.x * label_dimensionStone.relativeSize.x * 0.5f - sprite_dimensionStone.transform.localScale.x;
		sprite_dimensionStone.transform.localPosition = new Vector3(originalPosX, sprite_dimensionStone.transform.localPosition.y, sprite_dimensionStone.transform.localPosition.z);

        RuneRGB.SetActive( shopItemInfo.Type == ShopItem.eType.HighRGBRune );
        RuneGold.SetActive( shopItemInfo.Type == ShopItem.eType.HighGoldRune );

        // Pieces change only for Dimension items; other types keep their earlier piece state.
        if( shopItemInfo.Type == ShopItem.eType.Dimension )
        {
            pieceA.SetActive( shopItemInfo.Index == 1 );
            pieceB.SetActive( shopItemInfo.Index == 2 );
        }

        enchantWeapon.SetActive( shopItemInfo.Type == ShopItem.eType.EnchantWeaponStone );
        enchantArmor.SetActive( shopItemInfo.Type == ShopItem.eType.EnchantArmorStone );
        enchantAcc.SetActive( shopItemInfo.Type == ShopItem.eType.EnchantAccStone );
    }
    
	void OnClick_BuyDimensionItem()
    {
        // OnDestroy nulls shopItemInfo, so a late click stops here.
        if (shopItemInfo == null)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // A price equal to the balance passes.
        if (Player_Info.instance.DimensionStone < shopItemInfo.Price)
        {
            UIPanel_Message_Confirm alert = PanelRoot.Show<UIPanel_Message_Confirm>();
			alert.ShowMessage(LocaleString.Find("Shop.DimensionStone.ShortDimensionStone"), null);
            return;
        }
        
        OnBuy_Dimension();
    }

    void OnBuy_Dimension()
    {
        PanelRoot.Get<UIPanel_Store>().Gacha_Dimension(shopItemInfo);
    }
};
