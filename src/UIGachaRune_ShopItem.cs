/*
 * Renders one rune or equipment gacha entry in the shop. UpdateInfo hides the rune art, stickers,
 * bonus label, equipment object and both price objects, then passes shopItemInfo.Type to a helper
 * that fills in the title, description, price and art. Basic RGB and gold runes are priced in
 * honor points, while high runes and equipment are priced in gems. In the rune helpers a quantity
 * above 1 switches to the multi-draw art. OnClick_GachaRune sends equipment to Gacha_EquipItem and
 * every other type to Gacha_Rune.
 */
using UnityEngine;

public class UIGachaRune_ShopItem : MonoBehaviour
{
    public UILabel label_Title;
    public UILabel label_Desc;

    public GameObject RGB_Rune;
    public GameObject Gold_Rune;

    public GameObject RGB_Rune_11;
    public GameObject Gold_Rune_11;

    public GameObject RGB_Rune_High;
    public GameObject Gold_Rune_High;

    public GameObject RGB_Rune_High_11;
    public GameObject Gold_Rune_High_11;

    public GameObject EquipItem;
    public GameObject label_Bonus;

    public GameObject gem;
    public UISprite sprite_Gem;
    public UILabel label_Gem;

    public GameObject honorPt;
    public UISprite sprite_HonorPt;
    public UILabel label_HonorPt;

    public GameObject NewSticker;
    public GameObject EventSticker;

    public ShopItemInfo shopItemInfo { get; set; }

    /// <summary>
    /// Releases the serialized references and the item when Unity destroys the entry.
    /// </summary>
    private void OnDestroy()
    {
        label_Title = null;
        label_Desc = null;

        RGB_Rune = null;
        Gold_Rune = null;
        RGB_Rune_11 = null;
        Gold_Rune_11 = null;
        RGB_Rune_High = null;
        Gold_Rune_High = null;
        RGB_Rune_High_11 = null;
        Gold_Rune_High_11 = null;
        EquipItem = null;
        label_Bonus = null;

        gem = null;
        sprite_Gem = null;
        label_Gem = null;

        honorPt = null;
        sprite_HonorPt = null;
        label_HonorPt = null;
        NewSticker = null;
        EventSticker = null;

        shopItemInfo = null;
    }

    /// <summary>
    /// Reads shopItemInfo, so call it again after assigning a new item; with a null item the entry
    /// stays blank.
    /// </summary>
    public void UpdateInfo()
    {
        label_Title.text = string.Empty;
        label_Desc.text = string.Empty;

        // The multi draw basic rune objects are hidden here too, so a reused entry keeps none
        // shown from an earlier item.
        RGB_Rune.SetActive(false);
        Gold_Rune.SetActive(false);
        RGB_Rune_11.SetActive(false);
        Gold_Rune_11.SetActive(false);

        RGB_Rune_High.SetActive(false);
        Gold_Rune_High.SetActive(false);
        RGB_Rune_High_11.SetActive(false);
        Gold_Rune_High_11.SetActive(false);

        NewSticker.SetActive(false);
        EventSticker.SetActive(false);

        EquipItem.SetActive(false);
        label_Bonus.SetActive(false);

        gem.SetActive(false);
        honorPt.SetActive(false);

        if (shopItemInfo == null)
            return;

        if (shopItemInfo.NewSticker)
        {
            NewSticker.SetActive(true);
        }

        if (shopItemInfo.EventSticker)
        {
            EventSticker.SetActive(true);
        }

        // Types other than these five leave only the stickers visible.
        switch (shopItemInfo.Type)
        {
            case ShopItem.eType.RGBRune:
                Update_RGBRuneInfo();
                break;
            case ShopItem.eType.GoldRune:
                Update_GoldRuneInfo();
                break;
            case ShopItem.eType.HighRGBRune:
                Update_HighRGBRuneInfo();
                break;
            case ShopItem.eType.HighGoldRune:
                Update_HighGoldRuneInfo();
                break;
            case ShopItem.eType.EquipItem:
                Update_EquipItemInfo();
                break;
        }
    }

    /// <summary>
    /// Honor-point price for basic RGB runes. The icon is moved to the label's x, minus half the
    /// label's width (scale times relativeSize), minus the icon's scale width.
    /// </summary>
    private void Update_RGBRuneInfo()
    {
        honorPt.SetActive(true);

        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);

        label_HonorPt.text = string.Format("{0:#,0}", shopItemInfo.Price);

        var localPos = label_HonorPt.transform.localPosition;
        var spritePosX = localPos.x - label_HonorPt.transform.localScale.x * label_HonorPt.relativeSize.x * 0.5f - sprite_HonorPt.transform.localScale.x;

        sprite_HonorPt.transform.localPosition = new Vector3(spritePosX
                                                    , sprite_HonorPt.transform.localPosition.y
                                                    , sprite_HonorPt.transform.localPosition.z);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);
       
        // A quantity above 1 shows the multi-draw art, and 1 or less the single-draw art.
        if (1 < shopItemInfo.Quantity)
        {
            RGB_Rune_11.SetActive(true);
        }
        else
        {
            RGB_Rune.SetActive(true);
        }
    }

    /// <summary>
    /// Same layout and price handling as Update_RGBRuneInfo, but with the gold rune art.
    /// </summary>
    private void Update_GoldRuneInfo()
    {   
        honorPt.SetActive(true);

        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);

        label_HonorPt.text = string.Format("{0:#,0}", shopItemInfo.Price);

        var localPos = label_HonorPt.transform.localPosition;
        var spritePosX = localPos.x - label_HonorPt.transform.localScale.x * label_HonorPt.relativeSize.x * 0.5f - sprite_HonorPt.transform.localScale.x;

        sprite_HonorPt.transform.localPosition = new Vector3(spritePosX
                                                    , sprite_HonorPt.transform.localPosition.y
                                                    , sprite_HonorPt.transform.localPosition.z);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        if (1 < shopItemInfo.Quantity)
        {
            Gold_Rune_11.SetActive(true);
        }
        else
        {
            Gold_Rune.SetActive(true);
        }
    }

    /// <summary>
    /// High RGB runes priced in gems; the gem icon is placed by the same formula as the honor icon.
    /// </summary>
    private void Update_HighRGBRuneInfo()
    {
        gem.SetActive(true);

        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        var localPos = label_Gem.transform.localPosition;
        var spritePosX = localPos.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(spritePosX
                                                    , sprite_Gem.transform.localPosition.y
                                                    , sprite_Gem.transform.localPosition.z);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        if (1 < shopItemInfo.Quantity)
        {
            RGB_Rune_High_11.SetActive(true);
        }
        else
        {
            RGB_Rune_High.SetActive(true);
        }
    }

    /// <summary>
    /// High gold runes priced in gems; it matches Update_HighRGBRuneInfo apart from the art
    /// objects.
    /// </summary>
    private void Update_HighGoldRuneInfo()
    {
        gem.SetActive(true);

        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        var localPos = label_Gem.transform.localPosition;
        var spritePosX = localPos.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(spritePosX
                                                    , sprite_Gem.transform.localPosition.y
                                                    , sprite_Gem.transform.localPosition.z);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        if (1 < shopItemInfo.Quantity)
        {
            Gold_Rune_High_11.SetActive(true);
        }
        else
        {
            Gold_Rune_High.SetActive(true);
        }
    }

    /// <summary>
    /// Equipment draw priced in gems. It shows the single equipment object, and the quantity
    /// decides only whether the bonus label appears.
    /// </summary>
    private void Update_EquipItemInfo()
    {
        gem.SetActive(true);

        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

        var localPos = label_Gem.transform.localPosition;
        var spritePosX = localPos.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;

        sprite_Gem.transform.localPosition = new Vector3(spritePosX
                                                    , sprite_Gem.transform.localPosition.y
                                                    , sprite_Gem.transform.localPosition.z);

        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        EquipItem.SetActive(true);

        // Set in both directions, so quantity 11 shows the bonus label and quantity 1 hides it.
        label_Bonus.SetActive(1 < shopItemInfo.Quantity);
    }

    /// <summary>
    /// The four rune types and any unlisted type share the default branch to Gacha_Rune; only
    /// EquipItem goes to Gacha_EquipItem.
    /// </summary>
    private void OnClick_GachaRune()
    {
        switch (shopItemInfo.Type)
        {
            case ShopItem.eType.RGBRune:
            case ShopItem.eType.GoldRune:
            case ShopItem.eType.HighRGBRune:
            case ShopItem.eType.HighGoldRune:
            default:
                PanelRoot.Get<UIPanel_Store>().Gacha_Rune(shopItemInfo);
                break;
            case ShopItem.eType.EquipItem:
                PanelRoot.Get<UIPanel_Store>().Gacha_EquipItem(shopItemInfo);
                break;
        }
        
    }
}
