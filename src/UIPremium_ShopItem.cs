/*
 * Shows one premium shop package as a tappable tile and forwards its purchase. The owner assigns
 * packageItemInfo and then calls UpdateInfo, which picks the sprite and sets the quantity label,
 * sold-out marker and button state. A tap is ignored when there is no package, when the item is
 * sold out or when the touch lock is taken. Guests must confirm first, and the package then goes
 * to a store panel.
 */
using System;
using UnityEngine;

public class UIPremium_ShopItem : MonoBehaviour
{
    public PackageItemInfo packageItemInfo { get; set; }
    public UITextureFromAssetBundle shopTexture;
    public UILabel label_Quantity;
    public GameObject sprite_soldOut;
    public int asd;
    /// <summary>
    /// Written only by UpdateInfo and read by the click handler, so a stale package keeps its last
    /// state until UpdateInfo runs again.
    /// </summary>
    private bool isSoldOut;

    public bool IsSoldOut
    {
        get { return isSoldOut; }
    }

    void Start()
    {
        isSoldOut = false;
    }

    void OnDestroy()
    {
        packageItemInfo = null;
        shopTexture = null;
        label_Quantity = null;
        sprite_soldOut = null;
    }

    public void UpdateInfo()
    {
        if (packageItemInfo == null)
        {
            return;
        }

        shopTexture.assetBundleName = "Premium";
        shopTexture.spriteName = packageItemInfo.shop_type + "_" + packageItemInfo.product_id;

        // A quantity of zero means no purchase limit. This branch does not touch sprite_soldOut or
        // the button.
        if (packageItemInfo.quantity == 0)
        {
            isSoldOut = false;
            label_Quantity.gameObject.SetActive(true);
            label_Quantity.text = LocaleString.Find("Shop.Premium.BuyQuantity.Unlimited"); // "무제한"
        }
        else
        {
            // 한정판. 남은 수량을 표시.
            int remain = packageItemInfo.quantity - packageItemInfo.purchase_cnt;
            // With quantity 5 and purchase_cnt 3, remain is 2 and the label shows 2. With
            // purchase_cnt 5 or more, the tile turns sold out.
            if (remain <= 0)
            {
                isSoldOut = true;
                sprite_soldOut.SetActive(true);
                label_Quantity.gameObject.SetActive(false);
                GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                isSoldOut = false;
                sprite_soldOut.SetActive(false);
                GetComponent<UIButton>().isEnabled = true;
                label_Quantity.gameObject.SetActive(true);
                label_Quantity.text = string.Format(LocaleString.Find("Shop.Premium.BuyQuantity"), remain);
            }
        }


        // With an empty or null product_id, the texture's enabled state is left as it was.
        if (!string.IsNullOrEmpty(packageItemInfo.product_id))
        {
            shopTexture.enabled = true;
        }
    }

    void OnClick_BuyPremium()
    {
        if (packageItemInfo == null)
        {
            return;
        }

        if (isSoldOut)
        {
            return;
        }

        // Fails while a lock is still held, which drops repeated taps within 0.4 seconds.
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (GameOption.isGuestLogin)
        {
            // Yes runs OnBuyPremium; No has no callback, so nothing is bought.
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"),
                OnBuyPremium,
                null,
                LocaleString.Find("Level.Window.Yes"),
                LocaleString.Find("Level.Window.No"));
            return;
        }

        OnBuyPremium();
    }

    void OnBuyPremium()
    {
        // The store panel takes the order when it is present. Otherwise the premium shop panel is
        // fetched.
        if (PanelRoot.Contains<UIPanel_Store>())
        {
            PanelRoot.Get<UIPanel_Store>().BuyPremium(packageItemInfo);
        }
        else
        {
            PanelRoot.Get<UIPanel_PremiumShop>().BuyPremium(packageItemInfo);
        }
    }

}
