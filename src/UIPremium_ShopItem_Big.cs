/*
 * Large premium shop tile. UpdateInfo uses the product id alone as the sprite name, with no asset
 * bundle or quantity handling. A tap passes a null check and the 0.4-second touch lock, then
 * always goes to the store panel.
 */
using UnityEngine;

public class UIPremium_ShopItem_Big : MonoBehaviour
{
    public PackageItemInfo packageItemInfo { get; set; }
    public UITextureFromAssetBundle shopTexture;

    void OnDestroy()
    {
        packageItemInfo = null;
        shopTexture = null;
    }

    public void UpdateInfo()
    {
        if (packageItemInfo == null)
        {
            return;
        }

        shopTexture.spriteName = packageItemInfo.product_id;
    }

    void OnClick_BuyPremium()
    {
        if (packageItemInfo == null)
        {
            return;
        }

        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        PanelRoot.Get<UIPanel_Store>().BuyPremium(packageItemInfo);
    }

}
