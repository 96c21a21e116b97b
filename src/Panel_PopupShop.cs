/*
 * Shows one premium shop offer chosen by index. The panel looks up that index's info in CRMManager
 * and shows a matching image. It also lets the player buy through Google or leave. Opening starts
 * two coroutines: one shows the offer and records the purchase trigger time. The other warns
 * guests and replays any Google purchase that is still unconsumed. ShopIndex is saved at open and
 * read again by the buy button.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/PopupShop/Panel_PopupShop", "Anchor_Center")]
public class Panel_PopupShop : MonoBehaviour
{
    private int ShopIndex;
    public UITextureFromAssetBundle shopTexture;

    private void Awake()
    {
        PanelRoot.Register<Panel_PopupShop>(this, null);
    }

    private void OnDestroy()
    {
        shopTexture = null;
    }

    /// <summary>
    /// CheckPurchasedItem has no yield before its end, so it runs completely, dialogs included,
    /// before Coroutine_Open starts.
    /// </summary>
    private void PopupShopOpen(int i_Index)
    {
        StartCoroutine(CheckPurchasedItem());
        StartCoroutine(Coroutine_Open(i_Index));
    }

    public IEnumerator Coroutine_Open(int i_Index)
    {
        ShopIndex = i_Index;
        // The index is also stored in CRMManager, which shares it with other CRMManager code.
        CRMManager.instance.ShopIndex = i_Index;
        PopupShopItemInfo info = CRMManager.instance.FindCRMInfo(ShopIndex);
        if (info == null)
        {
            DebugEditor.Log("Coroutine_Open null");
            yield break;
        }
        shopTexture.assetBundleName = "Premium";
        // For shop_type "A", ShopNo 3 and StoreProductId "p1" the texture key becomes
        // "Premium.A_3_p1".
        string spriteName = info.shop_type + "_" + info.ShopNo + "_" + info.StoreProductId;
        shopTexture.spriteName = spriteName;
        DebugEditor.Log("Coroutine_Open");
        CRMManager.instance.SetTriggerPurchaseTime("ComeBack");
    }
    private void OnClick_Button_Close()
    {
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.PopupShop.Msg"), OnClickOk, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
    }

    private void OnClickOk()
    {
        StartCoroutine(Coroutine_Exit());
    }

    private IEnumerator Coroutine_Exit()
    {
        // The CLOSE event log must finish before the panel hides; the panel is hidden whether or
        // not the log succeeded.
        yield return StartCoroutine(CRMManager.instance.Coroutine_P_POPUP_EVENT_LOG_C(CRMManager.PopupOpenResult.CLOSE, 0L));
        PanelRoot.Hide(this);
        yield break;
    }


    private void OnClick_Button_Buy()
    {
        // Ignores the click unless the touch lock for 0.4 seconds can be taken, which stops double
        // purchases.
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // Looks the info up again in case it was not found at open time.
        var info = CRMManager.instance.FindCRMInfo(ShopIndex);
        if (null == info)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.PopupShop.ProductId"), null);
            return;
        }
        ShopManager.instance.Buy_Google(info.StoreProductId, info.shop_type);
    }

    private void OnClick_SubscriptionRetraction()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        Application.OpenURL(SystemValue.subscriptionRetraction_url);
    }

    private IEnumerator CheckPurchasedItem()
    {
        if (GameOption.isGuestLogin)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"), null);
        }

        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        if (purchased.Length > 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain", (UIPanel_Message_Confirm.on_Callback)null);
            // Runs the replay only after the player closes the confirm dialog, when its hide
            // animation finishes.
            PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = OnPurchasedItemConsumeOk;
        }
        yield break;
    }

    private void OnPurchasedItemConsumeOk()
    {
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        // Only the first remaining purchase is recorded per call; the panel closes either way.
        if (purchased.Length > 0)
            StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(purchased[0].SKU, purchased[0].developerPayload, purchased[0].orderId, purchased[0].purchaseData, purchased[0].signature, string.Empty));
        PanelRoot.Hide(this);
    }
}
