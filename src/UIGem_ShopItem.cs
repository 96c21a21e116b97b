/*
 * Shows one purchasable gem pack and starts its purchase. UpdateInfo clears the labels and hides
 * the pack art and bonus sticker. For a non-null item it then picks the art by quantity and fills
 * in the price, title and total-gem description. A click must get a touch lock, and guest logins
 * must also confirm a yes/no message, before OnBuyGem hands the product to a store panel.
 */
using UnityEngine;
using System;

public class UIGem_ShopItem : MonoBehaviour
{
    public UILabel label_Title;
    public UILabel label_Desc;

    /// <summary>
    /// Pack art by size tier; Update_GemInfo indexes entries 0 to 4, so the list needs at least
    /// five entries.
    /// </summary>
    public System.Collections.Generic.List<GameObject> sprite_GemList = new System.Collections.Generic.List<GameObject>();

    public GameObject Sticker;
    public UILabel label_Sticker;

    public UILabel label_Cash;

    public ShopItemInfo shopItemInfo { get; set; }

    private void OnDestroy()
    {
        label_Title = null;
        label_Desc = null;
        sprite_GemList = null;

        Sticker = null;
        label_Sticker = null;

        label_Cash = null;
        shopItemInfo = null;
    }

    public void UpdateInfo()
    {
        label_Title.text = string.Empty;
        label_Desc.text = string.Empty;
        label_Cash.text = string.Empty;

        foreach (var obj in sprite_GemList)
        {
            obj.SetActive(false);
        }

        Sticker.SetActive(false);

        if (shopItemInfo == null)
            return;

        Update_GemInfo();
    }

    private void Update_GemInfo()
    {
        // Tiers by Quantity: up to 33 uses entry 0, over 33 up to 100 entry 1, over 100 up to 300
        // entry 2, over 300 up to 500 entry 3, and above 500 entry 4. For example, 250 gems shows
        // entry 2.
        if (33 >= shopItemInfo.Quantity)
        {
            sprite_GemList[0].SetActive(true);
        }
        else if (33 < shopItemInfo.Quantity && shopItemInfo.Quantity <= 100)
        {
            sprite_GemList[1].SetActive(true);
        }
        else if (100 < shopItemInfo.Quantity && shopItemInfo.Quantity <= 300)
        {
            sprite_GemList[2].SetActive(true);
        }
        else if (300 < shopItemInfo.Quantity && shopItemInfo.Quantity <= 500)
        {
            sprite_GemList[3].SetActive(true);
        }
        else if (500 < shopItemInfo.Quantity)
        {
            sprite_GemList[4].SetActive(true);
        }

        if (0 < shopItemInfo.BonusQuantity)
        {
            Sticker.SetActive(true);
            label_Sticker.text = string.Format("{0:#,0}", shopItemInfo.BonusQuantity);
        }

        label_Cash.text = LocaleString.Find("Shop.Gem.Cash") + " " + string.Format("{0:#,0}", shopItemInfo.Price);

        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);

        // The description counts bonus gems too, so 100 plus 20 bonus shows 120.
        var totalCount = shopItemInfo.Quantity + shopItemInfo.BonusQuantity;

        var formatCount = string.Format("{0:#,0}", totalCount);

        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), formatCount);
    }

    private void OnClick_BuyGem()
    {
        if (shopItemInfo == null)
            return;

        // When TryLock refuses, the click is dropped without any message.
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (GameOption.isGuestLogin)
        {
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"), OnBuyGem, null,
                                LocaleString.Find("Level.Window.Yes"),
                                LocaleString.Find("Level.Window.No"));
        }
        else
        {
            OnBuyGem();
        }
    }

    private void OnBuyGem()
    {
        // UIPanel_GemShop is used only when UIPanel_Store is absent; both receive the same product
        // id, quantities, price and shop type.
        if (PanelRoot.Contains<UIPanel_Store>())
        {
            PanelRoot.Get<UIPanel_Store>().BuyGem(
                                    shopItemInfo.StoreProductId,
                                    shopItemInfo.Quantity,
                                    shopItemInfo.BonusQuantity,
                                    shopItemInfo.Price,
                                    shopItemInfo.shop_type);
        }
        else
        {
            PanelRoot.Get<UIPanel_GemShop>().BuyGem(
                                    shopItemInfo.StoreProductId,
                                    shopItemInfo.Quantity,
                                    shopItemInfo.BonusQuantity,
                                    shopItemInfo.Price,
                                    shopItemInfo.shop_type);
        }
    }
}
