/*
 * Renders one shop entry from its ShopItemInfo and forwards a buy click to the store panel.
 * UpdateInfo first hides every icon, sticker and price widget and clears both labels, then
 * switches on the item's Type to one Update_ method. That method turns on its own icon and price
 * widget and fills the labels from localized format strings. Gem and friend-point prices then move
 * their currency sprite to the left of the freshly set price text. A click passes a null check, a
 * touch lock and, for guests paying cash, a confirmation before OnBuyFunction hands the item to
 * the store.
 */
using UnityEngine;
using System;

public class UIFunction_ShopItem : MonoBehaviour
{
    /// <summary>
    /// Assigning this does not redraw the entry; UpdateInfo has to be called afterwards to show the
    /// new item.
    /// </summary>
    public ShopItemInfo shopItemInfo { get; set; }

    // UI
    public UILabel label_Title;
    public UILabel label_Desc;
    public GameObject Stamina;
    public GameObject ExtendInven;
    public GameObject ExtenMail;
    public GameObject ExpPotion;
    public GameObject GoldPotion;
    public GameObject Sticker;
    public GameObject UserLvExtensionReset;
    public GameObject NicNameChange;
    public GameObject SacrificeStamp;
    public GameObject NewSticker;
    public GameObject EventSticker;
    public GameObject GrowthCrystal;
    public GameObject BigGrowthCrystal;

    // gem
    public GameObject gem;
    public UISprite sprite_Gem;
    public UILabel label_Gem;

    // friends
    public GameObject FirendsPt;
    public UISprite sprite_FriendPt;
    public UILabel label_FirendsPt;

    // cash
    public GameObject cash;
    public UILabel label_cash;

    // Sticker
    public UILabel label_Sticker;


    /// <summary>
    /// Drops every widget reference and the item info when the component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        label_Title = null;
        label_Desc = null;

        Stamina = null;
        ExtendInven = null;
        ExtenMail = null;
        ExpPotion = null;
        GoldPotion = null;
        Sticker = null;
        UserLvExtensionReset = null;
        NicNameChange = null;
        SacrificeStamp = null;
        NewSticker = null;
        EventSticker = null;
        GrowthCrystal = null;
        BigGrowthCrystal = null;
        
        gem = null;
        sprite_Gem = null;
        label_Gem = null;

        FirendsPt = null;
        sprite_FriendPt = null;
        label_FirendsPt = null;

        cash = null;
        label_cash = null;

        label_Sticker = null;

        shopItemInfo = null;
    }

    public void UpdateInfo()
    {
        // Everything is reset before drawing so that icons or prices from an earlier item cannot
        // stay visible. Each Update_ method then only switches on what its type needs.
        // label_Sticker text is not cleared here, but its Sticker object is hidden.
        label_Title.text = string.Empty;
        label_Desc.text = string.Empty;

        Stamina.SetActive(false);
        ExtendInven.SetActive(false);
        ExtenMail.SetActive(false);
        ExpPotion.SetActive(false);
        GoldPotion.SetActive(false);
        Sticker.SetActive(false);
        gem.SetActive(false);
        FirendsPt.SetActive(false);
        cash.SetActive(false);
        UserLvExtensionReset.SetActive(false);
        NicNameChange.SetActive(false);
        SacrificeStamp.SetActive(false);
        NewSticker.SetActive(false);
        EventSticker.SetActive(false);
        GrowthCrystal.SetActive(false);
        BigGrowthCrystal.SetActive(false);

        // With no item the entry stays blank, and OnClick_BuyFunction ignores clicks for the same
        // reason.
        if (shopItemInfo == null)
            return;


        // The new and event stickers do not depend on Type, so both can show at once, together
        // with any type's widgets.
        if( shopItemInfo.NewSticker == true )
        {
            NewSticker.SetActive(true);
        }


        if( shopItemInfo.EventSticker == true )
        {
            EventSticker.SetActive(true);
        }


        // A Type with no case below leaves only the stickers visible and both labels empty.
        // StaminaPotion and ExtendEquipItemInven reuse the Stamina and ExtendInven icons.
        switch (shopItemInfo.Type)
        {
            case ShopItem.eType.Stamina:
                Update_StaminaInfo();
                break;
            case ShopItem.eType.StaminaPotion:
                Update_StaminaPotionInfo();
                break;
            case ShopItem.eType.ExpPotion:
                Update_ExpPotionInfo();
                break;
            case ShopItem.eType.GoldPotion:
                Update_GoldPotionInfo();
                break;
            case ShopItem.eType.ExtendInven:
                Update_ExtendInvenInfo();
                break;
            case ShopItem.eType.UserLvExtensionReset:
                Update_UserLvExtensionResetInfo();
                break;
            case ShopItem.eType.NicNameChange:
                Update_NicNameChangeInfo();
                break;
            case ShopItem.eType.SacrificeStamp:
                Update_SacrificeStampInfo();
                break;
            case ShopItem.eType.ExtendMail:
                Update_ExtendMail();
                break;
            case ShopItem.eType.GrowthCrystal:
                Update_GrowthCrystal();
                break;
            case ShopItem.eType.BigGrowthCrystal:
                Update_BigGrowthCrystal();
                break;
            case ShopItem.eType.ExtendEquipItemInven:
                Update_ExtendEquipItemInvenInfo();
                break;
        }


        return;
    }


    #region Update_StaminaInfo
    /// <summary>
    /// Stamina is the only type with a friend-point price: any CashType other than Gem, Cash
    /// included, goes to the friend-point branch.
    /// </summary>
    void Update_StaminaInfo()
    {
        Stamina.SetActive(true);

        float positionX = 0;

        if (shopItemInfo.CashType == ShopItem.eCashType.Gem)
        {
            gem.SetActive(true);
            // "{0:#,0}" gives whole numbers with the current culture's group separator, e.g. 12345
            // becomes "12,345" and 0 stays "0".
            label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

            // Run after the text is set, because relativeSize follows the new price. The sprite's
            // x is the label's x, minus half the scaled text width, minus the sprite's own x
            // scale. For example, label x 50, scale 20 and relativeSize 3 give a width of 60 and
            // an edge at 20; a sprite scale of 24 puts the sprite at -4.
            Vector3 gemPositon = label_Gem.transform.localPosition;
            positionX = gemPositon.x
                - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
                - sprite_Gem.transform.localScale.x;

            sprite_Gem.transform.localPosition = new Vector3(
                positionX,
                sprite_Gem.transform.localPosition.y,
                sprite_Gem.transform.localPosition.z);
        }
        else
        {
            FirendsPt.SetActive(true);
            label_FirendsPt.text = string.Format("{0:#,0}", shopItemInfo.Price);

            Vector3 firendsPtPositon = label_FirendsPt.transform.localPosition;
            positionX = firendsPtPositon.x
                - label_FirendsPt.transform.localScale.x * label_FirendsPt.relativeSize.x * 0.5f
                - sprite_FriendPt.transform.localScale.x;

            sprite_FriendPt.transform.localPosition = new Vector3(
                positionX,
                sprite_FriendPt.transform.localPosition.y,
                sprite_FriendPt.transform.localPosition.z);
        }

        // The localized strings are used as format strings with Quantity as {0}. A placeholder
        // beyond {0} makes string.Format throw a FormatException.
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);

        return;
    }
    #endregion


    #region Update_StaminaPotionInfo
    /// <summary>
    /// Same gem price layout as the other gem types. The Period in hours is shown on the sticker
    /// and passed as {0} to both title and description, in place of Quantity.
    /// </summary>
    void Update_StaminaPotionInfo()
    {
        Stamina.SetActive(true);
        Sticker.SetActive(true);
        gem.SetActive(true);
        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        Vector3 gemPositon = label_Gem.transform.localPosition;
        float positionX = gemPositon.x 
            - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f 
            - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(
            positionX,
            sprite_Gem.transform.localPosition.y,
            sprite_Gem.transform.localPosition.z);

        
        // E.g. a Period of 30 gives "1", the day word, then "6" and the hour word.
        string periodStr = ConvertPeriod(shopItemInfo.Period);
        label_Sticker.text = periodStr; 
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), periodStr);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), periodStr);

        return;
    }
    #endregion


    #region Update_ExpPotionInfo
    void Update_ExpPotionInfo()
    {
        ExpPotion.SetActive(true);
        Sticker.SetActive(true);
        gem.SetActive(true);
        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        Vector3 gemPositon = label_Gem.transform.localPosition;
        float positionX = gemPositon.x
            - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
            - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(
            positionX,
            sprite_Gem.transform.localPosition.y,
            sprite_Gem.transform.localPosition.z);


        string periodStr = ConvertPeriod(shopItemInfo.Period);
        label_Sticker.text = periodStr;
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), periodStr);
        // Unlike the stamina potion, the description here gets the period as {0} and Quantity as
        // {1}.
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), periodStr, shopItemInfo.Quantity);
        return;
    }
    #endregion


    #region Update_GoldPotionInfo
    /// <summary>
    /// Mirrors Update_ExpPotionInfo step for step, only with the gold icon.
    /// </summary>
    void Update_GoldPotionInfo()
    {
        GoldPotion.SetActive(true);
        Sticker.SetActive(true);
        gem.SetActive(true);
        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        Vector3 gemPositon = label_Gem.transform.localPosition;
        float positionX = gemPositon.x
            - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
            - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(
            positionX,
            sprite_Gem.transform.localPosition.y,
            sprite_Gem.transform.localPosition.z);


        string periodStr = ConvertPeriod(shopItemInfo.Period);
        label_Sticker.text = periodStr;
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), periodStr);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), periodStr, shopItemInfo.Quantity);
        return;
    }
    #endregion


    #region Update_ExtendInvenInfo
    /// <summary>
    /// Gem price, with Quantity as {0} in title and description.
    /// </summary>
    void Update_ExtendInvenInfo()
    {
        ExtendInven.SetActive(true);
        gem.SetActive(true);
        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        Vector3 gemPositon = label_Gem.transform.localPosition;
        float positionX = gemPositon.x
            - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
            - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(
            positionX,
            sprite_Gem.transform.localPosition.y,
            sprite_Gem.transform.localPosition.z);

        label_Title.text = string.Format(
            LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(
            LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        return;
    }
    #endregion


    #region Update_ExtendEquipItemInvenInfo
    /// <summary>
    /// Identical to Update_ExtendInvenInfo, icon included; the two types differ only in the keys
    /// and values carried by the item info.
    /// </summary>
    void Update_ExtendEquipItemInvenInfo()
    {
        ExtendInven.SetActive(true);
        gem.SetActive(true);
        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        Vector3 gemPositon = label_Gem.transform.localPosition;
        float positionX = gemPositon.x
            - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
            - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(
            positionX,
            sprite_Gem.transform.localPosition.y,
            sprite_Gem.transform.localPosition.z);

        label_Title.text = string.Format(
            LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(
            LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        return;
    }
    #endregion


    #region Update_UserLvExtensionResetInfo
    /// <summary>
    /// Same gem price and Quantity formatting as the inventory types, with its own icon.
    /// </summary>
    void Update_UserLvExtensionResetInfo()
    {
        UserLvExtensionReset.SetActive(true);
        gem.SetActive(true);
        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);


        Vector3 gemPositon = label_Gem.transform.localPosition;
        float positionX = gemPositon.x
            - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
            - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(
            positionX,
            sprite_Gem.transform.localPosition.y,
            sprite_Gem.transform.localPosition.z);

        label_Title.text = string.Format(
            LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(
            LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        return;
    }
    #endregion


    #region Update_NicNameChangeInfo
    /// <summary>
    /// A cash price has no sprite to place: the label shows the localized "Shop.Gem.Cash" text, a
    /// space, then the amount. The title and description are not run through string.Format, so
    /// braces in them appear as written.
    /// </summary>
    void Update_NicNameChangeInfo()
    {
        NicNameChange.SetActive(true);
        cash.SetActive(true);
        label_cash.text = LocaleString.Find("Shop.Gem.Cash") + " " + string.Format("{0:#,0}", shopItemInfo.Price);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);
        label_Desc.text = LocaleString.Find(shopItemInfo.DescKey);
        return;
    }
    #endregion


    #region Update_SacrificeStampInfo
    void Update_SacrificeStampInfo()
    {
        SacrificeStamp.SetActive(true);
        // Only Cash and Gem show a price. Any other CashType leaves both price widgets hidden,
        // while the labels are still filled.
        if( shopItemInfo.CashType == ShopItem.eCashType.Cash )
        {
            cash.SetActive(true);
            label_cash.text = LocaleString.Find("Shop.Gem.Cash") + " " + string.Format("{0:#,0}", shopItemInfo.Price);
        }
        else if (shopItemInfo.CashType == ShopItem.eCashType.Gem)
        {
            gem.SetActive(true);
            label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);


            Vector3 gemPositon = label_Gem.transform.localPosition;
            float positionX = gemPositon.x
                - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
                - sprite_Gem.transform.localScale.x;

            sprite_Gem.transform.localPosition = new Vector3(
                positionX,
                sprite_Gem.transform.localPosition.y,
                sprite_Gem.transform.localPosition.z);
        }

        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        return;
    }
    #endregion


    #region Update_ExtendMailInfo
    /// <summary>
    /// Gem price with Quantity as {0}, the same as the inventory extension types.
    /// </summary>
    void Update_ExtendMail()
    {
        ExtenMail.SetActive(true);
        gem.SetActive(true);
        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);


        Vector3 gemPositon = label_Gem.transform.localPosition;
        float positionX = gemPositon.x
            - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f
            - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(
            positionX,
            sprite_Gem.transform.localPosition.y,
            sprite_Gem.transform.localPosition.z);

        label_Title.text = string.Format(
            LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(
            LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        return;
    }
    #endregion

    #region Update_GrowthCrystal
    /// <summary>
    /// Same cash-only layout as the nickname change, with the crystal icon.
    /// </summary>
    void Update_GrowthCrystal()
    {
        GrowthCrystal.SetActive(true);
        cash.SetActive(true);
        label_cash.text = LocaleString.Find("Shop.Gem.Cash") + " " + string.Format("{0:#,0}", shopItemInfo.Price);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);
        label_Desc.text = LocaleString.Find(shopItemInfo.DescKey);
        return;
    }
    #endregion


    #region Update_BigGrowthCrystal
    /// <summary>
    /// Same as Update_GrowthCrystal, with the larger crystal icon.
    /// </summary>
    void Update_BigGrowthCrystal()
    {
        BigGrowthCrystal.SetActive(true);
        cash.SetActive(true);
        label_cash.text = LocaleString.Find("Shop.Gem.Cash") + " " + string.Format("{0:#,0}", shopItemInfo.Price);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);
        label_Desc.text = LocaleString.Find(shopItemInfo.DescKey);
        return;
    }
    #endregion


    /// <summary>
    /// Purchase path: drop the click if no item is set or UITouchBlocker.TryLock(0.4f) returns
    /// false, optionally confirm, then OnBuyFunction.
    /// </summary>
    void OnClick_BuyFunction()
    {
        if (shopItemInfo == null)
            return;

        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        // Guest logins buying with Cash must confirm first. OnBuyFunction is the yes callback and
        // null is passed for no, so declining does nothing. Gem or friend-point purchases skip the
        // prompt.
        if (GameOption.isGuestLogin == true
            && shopItemInfo.CashType == ShopItem.eCashType.Cash)
        {
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(
            (LocaleString.Find("Shop.GuestLogin.Wanning")),
            OnBuyFunction,
            null,
            LocaleString.Find("Level.Window.Yes"),
            LocaleString.Find("Level.Window.No"));
            return;
        }
    
        OnBuyFunction();
    }
    

    /// <summary>
    /// The store panel is looked up at call time and given shopItemInfo as it is at that moment.
    /// </summary>
    void OnBuyFunction()
    {
        UIPanel_Store uIPanel_Store = PanelRoot.Get<UIPanel_Store>();
        uIPanel_Store.BuyFunction(shopItemInfo);
    }


    /// <summary>
    /// Turns a count of hours into day and hour text; zero parts are left out. E.g. 24 gives "1"
    /// and the day word only, and 5 gives "5" and the hour word. For 0 or any negative value both
    /// parts are 0 or below, so the result is an empty string.
    /// </summary>
    string ConvertPeriod(int i_period)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        // Integer division and remainder split the hours. E.g. 50 gives day 2 and hour 2.
        int day = i_period / 24;
        int hour = i_period % 24;
        if (day > 0)
        {
            builder.Append(day.ToString());
            builder.Append(LocaleString.Find("Common.Day"));
        }
        if (hour > 0)
        {
            builder.Append(hour.ToString());
            builder.Append(LocaleString.Find("Common.Hour"));
        }

        return builder.ToString();
    }
}
