/*
 * Exposes static store, purchase, restore, verification and ad-identifier calls; every body does
 * nothing, and GetIosAdId always returns an empty string.
 */
using UnityEngine;

public class IOSNativeMarketBridge {

    public IOSNativeMarketBridge() {
    }

    public static void loadStore(string ids) {
    }

    public static void buyProduct(string id) {
    }


    public static void restorePurchases () {
    }


    public static void verifyLastPurchase(string url) {
    }



    public static string GetIosAdId() {
        return string.Empty;
    }
}
