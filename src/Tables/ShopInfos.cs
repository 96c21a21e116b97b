/// <summary>
/// A shop entry as the shop service sends it (ReadShopTable).
/// </summary>
public class ShopInfo
{
    public int Index;

    public int Quantity;

    public int BonusQuantity;

    public int Price;

    public string TitleKey;

    public string DescKey;
}

/// <summary>
/// A store (cash) product as the shop service sends it (ReadCashShopTable): what it sells, its
/// store product id and price, and when a popup offer of it comes back.
/// </summary>
public class CashShopInfo
{
    public long shop_no;

    public string shop_type;

    public string cash_type;

    public string item_type;

    public string product_id;

    public int price;

    public int quantity;

    public int bonus_quantity;

    public int package_index;

    public string title_key;

    public string desc_key;

    public int regen_hour;

    public int regen_after_purchase;

    public int regen_prob;
}

/// <summary>
/// CashShopInfo of the iOS store.
/// </summary>
public class CashShopInfoIOS : CashShopInfo
{
}

/// <summary>
/// CashShopInfo of the Kakao store.
/// </summary>
public class CashShopInfoKakao : CashShopInfo
{
}

/// <summary>
/// CashShopInfo of the T store.
/// </summary>
public class CashShopInfoTStore : CashShopInfo
{
}

/// <summary>
/// An item bought with mileage or event coins and sent to the mailbox (ReadMailShopTable).
/// </summary>
public class MailBoxShopInfo
{
    public int Index;

    public int Amount;

    public int Price;

    public string Title;

    public string Desc;

    public string SpriteName;

    /// <summary>
    /// Currency the item is paid in, by its text name (see ShopManager.EventStoreCashType).
    /// </summary>
    public string CashType;
}

/// <summary>
/// A package the shop service describes (ReadPackageInfo).
/// </summary>
public class PackageItem
{
}

/// <summary>
/// The package lists the mailbox service sends (ReadPackageList).
/// </summary>
public class PackageList
{
}
