/*
 * Drives one hero-gacha entry in the shop. UpdateInfo resets the labels and hides the art, price,
 * sticker and free-chance objects, then picks one of three Update_*Info helpers from
 * shopItemInfo.Type to fill in the title, description, price and art. Those helpers may store a
 * discount buff in buffInfo, and may arm a free-draw countdown by setting FreeChance, freeType and
 * remainTime. Update keeps the sale timer label live. About every 2 seconds it also compares the
 * stored free-chance time with server time, which sets FreeChangeOk and swaps the price for a free
 * label. OnClick_GachaHero then uses FreeChangeOk and freeType to choose the free or the paid draw
 * on UIPanel_Store.
 */
using UnityEngine;
using System;

public class UIGachaHero_ShopItem : MonoBehaviour
{
    public UILabel label_Title;
    public UILabel label_Desc;

    public GameObject sprite_Hero;
    public GameObject sprite_NormalHero;
    public GameObject sprite_Event;
	public GameObject sprite_TopHero;
    public GameObject sprite_SpecialHero;

    public GameObject FreeGachaObject;
    public UILabel label_FreeGacha;
    public UILabel label_FreeGacha_Count;
    /// <summary>
    /// Tag of the armed free chance: "F1" is set by the single TopHero draw priced in gems, "F2" by
    /// the single NormalHero draw priced in gold, and it is empty after UpdateInfo. Update tests
    /// only for "F1" and treats anything else as the gold case, and OnClick_GachaHero passes it to
    /// Gacha_Hero_FreeChance.
    /// </summary>
    private string freeType = string.Empty;
    /// <summary>
    /// Set only by the helpers that arm a countdown; it gates the whole timer block in Update.
    /// </summary>
    bool FreeChance = false;
    /// <summary>
    /// True once the countdown has run out and a free draw is still allowed; it decides which store
    /// call a click makes.
    /// </summary>
    public bool FreeChangeOk = false;
    /// <summary>
    /// Seconds since the last free-chance refresh. It starts at 3, above updatetime (2), so the
    /// first timer pass refreshes at once; each refresh sets it back to 0.
    /// </summary>
    private double deltatime = 3f;
    private double updatetime = 2f;

	public GameObject gold;
    public UISprite sprite_Gold;
    public UILabel label_Gold;

    public GameObject gem;
    public UISprite sprite_Gem;
    public UILabel label_Gem;
	
	public GameObject FirendsPt;
	public UILabel label_FirendsPt;
	
	public GameObject CashObject;
	public UILabel label_Cash;
    public GameObject Sticker;
    public UILabel label_sale;
    public UILabel label_time;

    public UILabel label_FreeChance;

    public UILabel label_Bonus;

    public GameObject NewSticker;
    public GameObject EventSticker;

    public ShopItemInfo shopItemInfo { get; set; }

    public UITextureFromAssetBundle eventSpriteAsset;

    void Start()
    {
        buffInfo = null;
        UpdateInfo();
    }

    /// <summary>
    /// Runs every frame: it mirrors the buff's remaining time while the sale sticker shows, then,
    /// throttled by deltatime, recomputes the free-chance state.
    /// </summary>
    void Update()
    {
        // UpdateInfo hides Sticker and only a found buff shows it again, so a buffInfo left from
        // an earlier item is not displayed.
        if (Sticker.activeSelf && buffInfo != null)
        {
            label_time.text = buffInfo.remain_time;
        }

        if (FreeChance)
        {
            deltatime += Time.deltaTime;
            if(deltatime >= updatetime)
            {
                if (freeType.Equals("F1"))
                {
                    // Both values are in DateTime ticks (100 ns units), and a result of 0 or less
                    // means the gem free chance is ready; for example, 90 minutes left gives
                    // 54,000,000,000 ticks.
                    remainTime = Player_Info.instance.HeroGacha_GemFreeChanceTime - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks;

                    label_FreeGacha_Count.text = string.Format(LocaleString.Find("Shop.GachaHero.FreeChanceRemainCount"), 3, 1);

                    if (remainTime <= 0)
                    {
                        // Zeroing the stored time keeps later passes non-positive, since 0 minus
                        // the current ticks is negative.
                        Player_Info.instance.HeroGacha_GemFreeChanceTime = 0;
                        deltatime = 0;
                        label_FreeGacha.text = string.Empty;

                        FreeChangeOk = true;

                        // The gem price is hidden and replaced by the free-chance label, and
                        // FreeChangeOk now sends a click to the free draw.
                        gem.SetActive(false);
                        label_FreeChance.gameObject.SetActive(true);
                        label_FreeChance.text = LocaleString.Find("Shop.GachaHero.FreeChanceOkChange");
                    }
                    else
                    {
                        FreeChangeOk = false;

                        gem.SetActive(true);
                        label_FreeChance.gameObject.SetActive(false);

                        // TotalHours is truncated rather than wrapped, so 26 h 5 min left is shown
                        // as 26 and 5, not 2 and 5.
                        GetRemainTimeSpan = TimeSpan.FromTicks((long)remainTime);

                        label_FreeGacha.text = string.Format(LocaleString.Find("Shop.GachaHero.FreeChanceRemainTime"), (int)GetRemainTimeSpan.TotalHours, GetRemainTimeSpan.Minutes);
                    }
                }
                else
                {
                    // Same tick arithmetic, here against the gold free-chance time used by the
                    // "F2" countdown.
                    remainTime = Player_Info.instance.HeroGacha_GoldFreeChanceTime - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks;
                    // Cap on free gold draws, read from console values. The count label shows the
                    // cap minus the draws used, so a cap of 5 with 2 used gives 3.
                    var count_max = (int)ConsoleValue.Find("FreeGachaMax");;
                    label_FreeGacha_Count.text = string.Format(LocaleString.Find("Shop.GachaHero.FreeChanceRemainCountOneday"),
                        1, count_max, count_max - Player_Info.instance.FreeChanceGachaGoldCount, count_max);

                    // Once the used count reaches the cap, no free draw is offered whatever the
                    // timer says: the gold price stays visible and the time label is blank.
                    if (Player_Info.instance.FreeChanceGachaGoldCount >= count_max)
                    {
                        FreeChangeOk = false;

                        gold.SetActive(true);
                        label_FreeChance.gameObject.SetActive(false);

                        label_FreeGacha.text = string.Empty;
                    }
                    else
                    {
                        if (remainTime <= 0)
                        {
                            Player_Info.instance.HeroGacha_GoldFreeChanceTime = 0;

                            label_FreeGacha.text = string.Empty;
                            deltatime = 0;

                            FreeChangeOk = true;

                            gold.SetActive(false);
                            label_FreeChance.gameObject.SetActive(true);
                            label_FreeChance.text = LocaleString.Find("Shop.GachaHero.FreeChanceOkChange");
                        }
                        else
                        {
                            FreeChangeOk = false;

                            gold.SetActive(true);
                            label_FreeChance.gameObject.SetActive(false);

                            GetRemainTimeSpan = TimeSpan.FromTicks((long)remainTime);

                            // Only the Minutes component is formatted, so the value stays within
                            // 0–59; 1 h 10 min left is shown as 10.
                            label_FreeGacha.text = string.Format(LocaleString.Find("Shop.GachaHero.FreeChanceRemainMinute"), GetRemainTimeSpan.Minutes);
                        }
                    }
                }
                // Resets the throttle after every refresh, including the capped case where no
                // branch above reset it.
                deltatime = 0;
            }
        }
    }
    
    /// <summary>
    /// Drops the references to the scene objects and data this entry held when Unity destroys it.
    /// </summary>
    private void OnDestroy()
    {
        label_Title = null;
        label_Desc = null;

        sprite_Hero = null;
        sprite_NormalHero = null;
        sprite_Event = null;
		sprite_TopHero = null;
        sprite_SpecialHero = null;

        FreeGachaObject = null;
        label_FreeGacha = null;
        label_FreeGacha_Count = null;

        gold = null;
        sprite_Gold = null;
        label_Gold = null;

        gem = null;
        sprite_Gem = null;
        label_Gem = null;
		
		FirendsPt = null;
		label_FirendsPt = null;
		
		CashObject = null;
		label_Cash = null;
        Sticker = null;
        label_sale = null;
        label_time = null;
        label_FreeChance = null;
        label_Bonus = null;

        NewSticker = null;
        EventSticker = null;

        eventSpriteAsset = null;

        buffInfo = null;
        shopItemInfo = null;
    }

    /// <summary>
    /// Reads shopItemInfo, so call it again after assigning a new item. It also clears FreeChance,
    /// FreeChangeOk and freeType, which disarms any countdown from an earlier item before a helper
    /// may arm a new one.
    /// </summary>
    public void UpdateInfo()
    {
        label_Title.text = string.Empty;
        label_Desc.text = string.Empty;
        sprite_Hero.SetActive(false);
        sprite_NormalHero.SetActive(false);
        sprite_Event.SetActive(false);
        gold.SetActive(false);
        gem.SetActive(false);
        FirendsPt.SetActive(false);
        Sticker.SetActive(false);
        NewSticker.SetActive(false);
        EventSticker.SetActive(false);
        sprite_SpecialHero.SetActive(false);
        FreeGachaObject.SetActive(false);
        FreeChance = false;
        FreeChangeOk = false;
        freeType = string.Empty;

		CashObject.SetActive(false);

        label_FreeChance.gameObject.SetActive(false);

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

        // Types not listed here keep the blank state, apart from the stickers set above.
        switch (shopItemInfo.Type)
        {
            case ShopItem.eType.TopHero:
            case ShopItem.eType.TopHero2:
            case ShopItem.eType.HighHero:
                {
                    Update_HighHeroInfo();
                    break;
                }
            case ShopItem.eType.NormalHero:
                {
                    Update_NormalHeroInfo();
                    break;
                }
            case ShopItem.eType.EventHero:
            case ShopItem.eType.TakkenHero:
                {
                    Update_EventHeroInfo();
                    break;
                }
        }
    }

    /// <summary>
    /// Discount buff found for the shown item. It is shared with Update, which copies its
    /// remain_time into label_time each frame.
    /// </summary>
    BuffInfo buffInfo;
    /// <summary>
    /// Handles the gem-priced types. A quantity above 1 selects the 11-piece discount buff and the
    /// multi-draw art, and 1 or less selects the single-piece buff. Only the single TopHero also
    /// arms the "F1" free countdown.
    /// </summary>
    private void Update_HighHeroInfo()
    {
        gem.SetActive(true);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        switch (shopItemInfo.Type)
        {
            case ShopItem.eType.HighHero:
                if (1 < shopItemInfo.Quantity)
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount11Peice);
                    sprite_Hero.SetActive(true);
                }
                else
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount1Peice);
                    sprite_Hero.SetActive(true);
                }
                break;
            case ShopItem.eType.TopHero:
                if (1 < shopItemInfo.Quantity)
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice);

                    label_Bonus.gameObject.SetActive(true);
                    label_Bonus.text = LocaleString.Find("Shop.GetHerose.GetBonus");

                    sprite_TopHero.SetActive(true);
                }
                else
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice);

                    sprite_TopHero.SetActive(true);

                    //무료 가능이면
                    FreeGachaObject.SetActive(true);
                    FreeChance = true;
                    freeType = "F1";
                    // Raw stored value; Update overwrites it with the remainder against server
                    // time before reading it.
                    remainTime = Player_Info.instance.HeroGacha_GemFreeChanceTime;
                }
                break;
            case ShopItem.eType.TopHero2:
                if (1 < shopItemInfo.Quantity)
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice_2);

                    label_Bonus.gameObject.SetActive(true);
                    label_Bonus.text = LocaleString.Find("Shop.GetHerose.GetBonus");

                    sprite_TopHero.SetActive(true);
                }
                else
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice_2);

                    sprite_SpecialHero.SetActive(true);
                }
                break;
        }

        var spriteGemPosX = 0.0f;
        if (buffInfo != null)
        {
            Sticker.SetActive(true);
            label_sale.text = string.Format(LocaleString.Find("Shop.Gem.Sale"), buffInfo.buff_value_1);
            label_time.text = buffInfo.remain_time;

            // buff_value_1 is applied as a percentage of Price, and the result is truncated after
            // subtracting: Price 95 with 15 gives 95 − 14.25 = 80.75, shown as 80.
            var salePrice = shopItemInfo.Price / 100f * buffInfo.buff_value_1;
            var price = (int)(shopItemInfo.Price - salePrice);

            // {0:#,0} drops decimals and groups thousands with the current culture's separator, so
            // 2700 shows as 2,700 where that separator is a comma.
            label_Gem.text = string.Format("{0:#,0}", price);

            var localPos = label_Gem.transform.localPosition;
            // The icon x is the label x, minus half the label's width (scale x times relativeSize
            // x), minus the icon's scale x. For a label at 0 with scale 20, relativeSize 3 and
            // icon scale 24, that is 0 − 30 − 24 = −54; y and z are kept.
            spriteGemPosX = localPos.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;

            sprite_Gem.transform.localPosition = new Vector3(spriteGemPosX
                                                        , sprite_Gem.transform.localPosition.y
                                                        , sprite_Gem.transform.localPosition.z);
        }
        else
        {
            Sticker.SetActive(false);

            // Without a buff the full price is shown, and the icon is placed by the same formula.
            label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

            var localPos = label_Gem.transform.localPosition;
            spriteGemPosX = localPos.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;

            sprite_Gem.transform.localPosition = new Vector3(spriteGemPosX
                                                        , sprite_Gem.transform.localPosition.y
                                                        , sprite_Gem.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Handles NormalHero. Gold pricing with a quantity of 1 or less arms the "F2" free countdown,
    /// and larger quantities show the bonus label instead. FriendsPt pricing only sets its points
    /// label and does not move an icon; any other cash type gets the title, description and art
    /// only.
    /// </summary>
    private void Update_NormalHeroInfo()
    {
        sprite_NormalHero.SetActive(true);
        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);

        var spriteCashPosX = 0.0f;

        switch (shopItemInfo.CashType)
        {
            case ShopItem.eCashType.Gold:
                if (shopItemInfo.Quantity <= 1)
                {
                    //무료 가능이면 
                    FreeGachaObject.SetActive(true);
                    FreeChance = true;
                    freeType = "F2";
                    remainTime = Player_Info.instance.HeroGacha_GoldFreeChanceTime;
                }
                else
                {
                    label_Bonus.gameObject.SetActive(true);
                    label_Bonus.text = LocaleString.Find("Shop.Get3Herose.GetBonus");
                }

                gold.SetActive(true);
                label_Gold.text = string.Format("{0:#,0}", shopItemInfo.Price);

                var localPos = label_Gold.transform.localPosition;
                spriteCashPosX = localPos.x - label_Gold.transform.localScale.x * label_Gold.relativeSize.x * 0.5f - sprite_Gold.transform.localScale.x;

                sprite_Gold.transform.localPosition = new Vector3(spriteCashPosX
                                                            , sprite_Gold.transform.localPosition.y
                                                            , sprite_Gold.transform.localPosition.z);
                break;
            case ShopItem.eCashType.FriendsPt:
                FirendsPt.SetActive(true);
                label_FirendsPt.text = string.Format("{0:#,0}", shopItemInfo.Price);
                break;
        }
    }

    /// <summary>
    /// Handles EventHero and TakkenHero. TakkenHero shows a cash price and sets the event texture's
    /// sprite name from the item. EventHero prices in gems, with an optional event discount buff,
    /// and places the gem icon as Update_HighHeroInfo does.
    /// </summary>
    private void Update_EventHeroInfo()
    {
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        var spriteCashPosX = 0.0f;
        switch (shopItemInfo.Type)
        {
            case ShopItem.eType.TakkenHero:
                sprite_Event.SetActive(true);

                CashObject.SetActive(true);
                label_Cash.text = LocaleString.Find("Shop.Gem.Cash") + " " + string.Format("{0:#,0}", shopItemInfo.Price);
                eventSpriteAsset.spriteName = shopItemInfo.SpriteName;

                break;
            case ShopItem.eType.EventHero:
                gem.SetActive(true);

                buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice);
                if (buffInfo != null)
                {
                    Sticker.SetActive(true);
                    label_sale.text = string.Format(LocaleString.Find("Shop.Gem.Sale"), buffInfo.buff_value_1);
                    label_time.text = buffInfo.remain_time;

                    // Here the discount itself is truncated before subtracting: Price 95 with 15
                    // gives 95 − 14 = 81, while the same inputs give 80 in Update_HighHeroInfo.
                    var salePrice = shopItemInfo.Price * (buffInfo.buff_value_1 * 0.01f);
                    var price = shopItemInfo.Price - (int)salePrice;

                    label_Gem.text = string.Format("{0:#,0}", price);

                    var localPos = label_Gem.transform.localPosition;
                    spriteCashPosX = localPos.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;

                    sprite_Gem.transform.localPosition = new Vector3(spriteCashPosX
                                                                , sprite_Gem.transform.localPosition.y
                                                                , sprite_Gem.transform.localPosition.z);
                }
                else
                {
                    Sticker.SetActive(false);

                    label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);

                    var localPos = label_Gem.transform.localPosition;
                    spriteCashPosX = localPos.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;

                    sprite_Gem.transform.localPosition = new Vector3(spriteCashPosX
                                                               , sprite_Gem.transform.localPosition.y
                                                               , sprite_Gem.transform.localPosition.z);
                }

                sprite_Event.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Remaining free-chance ticks, set by the helpers that arm a countdown and recomputed in
    /// Update.
    /// </summary>
    double remainTime = 0;
    /// <summary>
    /// remainTime as a TimeSpan, used only to format the countdown labels.
    /// </summary>
    TimeSpan GetRemainTimeSpan;
    /// <summary>
    /// A ready free chance sends the item and freeType to the free draw; otherwise the paid draw
    /// runs.
    /// </summary>
    private void OnClick_GachaHero()
    {
        if (FreeChangeOk)
        {
            PanelRoot.Get<UIPanel_Store>().Gacha_Hero_FreeChance(shopItemInfo, freeType);
        }
        else
        {
            PanelRoot.Get<UIPanel_Store>().Gacha_Hero(shopItemInfo);
        }
    }

}
