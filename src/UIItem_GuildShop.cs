/*
 * A scroll-list entry that shows one guild shop item and handles buying it, in one of two modes: a
 * master view priced in guild points that arranges the item for the guild, and a member view
 * priced in loyalty points that buys an arranged item. SettingDatas binds a GuildShopItem, finds
 * or creates its arrangement record in GuildManager, shows the matching icon, and runs the refresh
 * for the chosen mode. Update then re-runs that refresh every frame and rewrites the remaining
 * count or time text from the record. A click goes through OnClick_Purchase to the master or
 * member path. Each path checks points and buyability, shows a confirm panel, and starts a
 * GuildManager coroutine whose callback shows the result. IsBuyable reads expire_type "C" by count
 * and "T" by seconds, and its answer drives the lock icons, the labels and which purchase branch
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIItem_GuildShop : cUIScrollListBase
{
	/// <summary>
	/// Maps an item's FuncType to the action run when the master buys an "F" arrange-type item.
	/// Awake fills it, so "GuildNameChange" is its only key; any other FuncType does nothing.
	/// </summary>
	private Dictionary<string, Action> m_ItemFunc = new Dictionary<string, Action>();
	
	 /// <summary>
	 /// Item icons. SettingDatas compares each one against its own IconType string, so at most one
	 /// icon of this group is active for a given item.
	 /// </summary>
	 [SerializeField]
    private GameObject _Icon_Lock;
    [SerializeField]
    private GameObject _Icon_GuildGiantBoss;
    [SerializeField]
    private GameObject _Icon_Stamina;
    [SerializeField]
    private GameObject _Icon_Gold;
    [SerializeField]
    private GameObject _Icon_Exp;
    [SerializeField]
    private GameObject _Icon_Growth_Unique;
    [SerializeField]
    private GameObject _Icon_PikunLottery;
    [SerializeField]
    private GameObject _Icon_HeroLottery;
    [SerializeField]
    private GameObject _Icon_StheroLottery;
    [SerializeField]
    private GameObject _Icon_LuckBox1;
    [SerializeField]
    private GameObject _Icon_LuckBox2;
    [SerializeField]
    private GameObject _Icon_HeroPack1;
    [SerializeField]
    private GameObject _Icon_HeroPack2;
    [SerializeField]
    private GameObject _Icon_RunePack1;
    [SerializeField]
    private GameObject _Icon_RunePack2;
    [SerializeField]
    private GameObject _Icon_4HeroLottery;
    [SerializeField]
    private GameObject _Icon_5GoldRuneLottery;
    [SerializeField]
    private GameObject _Icon_5GoldRuneSelect;
    [SerializeField]
    private GameObject _Icon_5HeroLottery;
    [SerializeField]
    private GameObject _Icon_6HeroSelect;
    [SerializeField]
    private GameObject _Icon_6RuneSelect;
    [SerializeField]
    private GameObject _Icon_6GoldRuneSelect;
    [SerializeField]
    private GameObject _Icon_6HeroLottery;
    [SerializeField]
    private GameObject _Icon_6RuneLottery;
    [SerializeField]
    private GameObject _Icon_6GoldRuneLottery;
    [SerializeField]
    private GameObject _Icon_GuildNameChange;
    [SerializeField]
    private GameObject _Icon_7HeroLottery;
    [SerializeField]
    private GameObject _Icon_7GoldRuneLottery;
    [SerializeField]
    private GameObject _Icon_7RuneLottery;
    [SerializeField]
    private GameObject _Icon_4HeroSelect;
	
    /// <summary>
    /// Material icons, handled the same way as the group above: each one is shown only when
    /// IconType equals its exact string.
    /// </summary>
    [SerializeField]
    private GameObject _Icon_SacrificeStamp;
    [SerializeField]
    private GameObject _Icon_Karma;
    [SerializeField]
    private GameObject _Icon_IceEssence;
    [SerializeField]
    private GameObject _Icon_ElectricEssence;
    [SerializeField]
    private GameObject _Icon_EarthEssence;
    [SerializeField]
    private GameObject _Icon_FireEssence;
    [SerializeField]
    private GameObject _Icon_Strengthen_W;
    [SerializeField]
    private GameObject _Icon_Strengthen_E;
    [SerializeField]
    private GameObject _Icon_Strengthen_ACC;
    [SerializeField]
    private GameObject _Icon_Karma_Stone;
    [SerializeField]
    private GameObject _Icon_IceEssence_Stone;
    [SerializeField]
    private GameObject _Icon_ElectricEssence_Stone;
    [SerializeField]
    private GameObject _Icon_EarthEssence_Stone;
    [SerializeField]
    private GameObject _Icon_FireEssence_Stone;

    /// <summary>
    /// Shown only when the item's IsNew equals 1.
    /// </summary>
    [SerializeField]
    private GameObject _NewSticker;
    [SerializeField]
    private UILabel _Label_Title;
    [SerializeField]
    private UILabel _Label_Desc;
    [SerializeField]
    private UILabel _Label_Request;
    
    /// <summary>
    /// Price containers. The master refresh turns on _Point_Guild and the member refresh turns on
    /// _Point_Loyalty. Only SettingDatas turns them off again, which it does before each new
    /// binding.
    /// </summary>
    [SerializeField]
    private GameObject _Point_Guild;
    [SerializeField]
    private GameObject _Point_Loyalty;

    [SerializeField]
    private UILabel _Label_GuildPoint;
    [SerializeField]
    private UISprite _Sprite_GuildPoint;
    [SerializeField]
    private UILabel _Label_LoyaltyPoint;
    [SerializeField]
    private UISprite _Sprite_LoyaltyPoint;
    
    /// <summary>
    /// Update writes the _Label_Remain text. The member refresh fills _Label_RemainCount and
    /// _Label_PurchasingLimit, but only for ExpireTime items of the listed types.
    /// </summary>
    [SerializeField]
    private UILabel _Label_Remain;
    [SerializeField]
    private UILabel _Label_RemainCount;
    [SerializeField]
    private UILabel _Label_PurchasingLimit;
    
    /// <summary>
    /// ArrangeCount minus the record's item_cnt, computed by the member refresh for ExpireTime
    /// items. For example, ArrangeCount 5 and item_cnt 3 give 2. Coroutine_PurchaseGuildMember_Time
    /// reads it for the Stamina daily limit, so it holds the value from the last refresh.
    /// </summary>
    private int _RemainArrageCount = 0;
    private GuildShopItem _GuildShopItem = null;
    /// <summary>
    /// The arrangement record for this item's (ShopType, Index) key, taken from GuildManager.
    /// Update, IsBuyable and both refreshes read it, and the Stamina branch writes item_cnt on it.
    /// </summary>
    private ClanShopArrangeInfo _clan_shop_arrange = null;
    /// <summary>
    /// Chooses between the master and the member view, for display and for purchase. SettingDatas
    /// sets it.
    /// </summary>
    private bool _is_master;

    /// <summary>
    /// Drops the references after the base cleanup, so this component no longer holds the UI
    /// objects and item data once it is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
		
        _Icon_Lock = null;
        _Icon_GuildGiantBoss = null;
        _Icon_Stamina = null;
        _Icon_Gold = null;
        _Icon_Exp = null;
        _Icon_Growth_Unique = null;
        _Icon_PikunLottery = null;
        _Icon_HeroLottery = null;
        _Icon_StheroLottery = null;
        _Icon_LuckBox1 = null;
        _Icon_LuckBox2 = null;
        _Icon_HeroPack1 = null;
        _Icon_HeroPack2 = null;
        _Icon_RunePack1 = null;
        _Icon_RunePack2 = null;
        _Icon_4HeroLottery = null;
        _Icon_5GoldRuneLottery = null;
        _Icon_5GoldRuneSelect = null;
        _Icon_5HeroLottery = null;
        _Icon_6HeroSelect = null;
        _Icon_6RuneSelect = null;
        _Icon_6GoldRuneSelect = null;
        _Icon_6HeroLottery = null;
        _Icon_6RuneLottery = null;
        _Icon_6GoldRuneLottery = null;
        _Icon_GuildNameChange = null;
        _Icon_7HeroLottery = null;
        _Icon_7GoldRuneLottery = null;
        _Icon_7RuneLottery = null;
        _Icon_4HeroSelect = null;

        _Icon_SacrificeStamp = null;
        _Icon_Karma = null;
        _Icon_IceEssence = null;
        _Icon_ElectricEssence = null;
        _Icon_EarthEssence = null;
        _Icon_FireEssence = null;
        _Icon_Strengthen_W = null;
        _Icon_Strengthen_E = null;
        _Icon_Strengthen_ACC = null;
        _Icon_Karma_Stone = null;
        _Icon_IceEssence_Stone = null;
        _Icon_ElectricEssence_Stone = null;
        _Icon_EarthEssence_Stone = null;
        _Icon_FireEssence_Stone = null;

        _NewSticker = null;
        _Label_Title = null;
        _Label_Desc = null;
        _Label_Request = null;
        _Point_Guild = null;
        _Point_Loyalty = null;
        _Label_GuildPoint = null;
        _Sprite_GuildPoint = null;
        _Label_LoyaltyPoint = null;
        _Sprite_LoyaltyPoint = null;
        _Label_Remain = null;
        _Label_RemainCount = null;
        _GuildShopItem = null;
        _clan_shop_arrange = null;
    }

    /// <summary>
    /// Registers the function handlers once per instance, before any bound item can be clicked.
    /// </summary>
    void Awake()
    {
        m_ItemFunc["GuildNameChange"] = OnFunc_GuildNameChange;
    }

    void Update()
    {
	    // Nothing is written until SettingDatas has set the record. "C" shows item_cnt through the
	    // localized count format, and "T" turns remain_sec into a time string. Any other
	    // expire_type leaves the text as it was. This method does not change remain_sec itself.
	    if ( _clan_shop_arrange != null)
	    {
	        switch (_clan_shop_arrange.expire_type)
			{
				case "C":
					_Label_Remain.text = string.Format( LocaleString.Find("Common.Guild.Shop.ItemRemainCount") , _clan_shop_arrange.item_cnt );
					break;
	
				case "T":
					_Label_Remain.text = TimeHelper.StringFromSeconds((int)_clan_shop_arrange.remain_sec);
	                break;
			}
        }
        
	    // Refreshing every frame lets the lock icons and labels follow changes that coroutines
	    // make to the record or to the request data. Because this runs after the remain text
	    // above, a non-buyable member item ends each frame with that text cleared again.
	    if ( _is_master == false )
	    {
	        Refresh_MemberItem();
	    }
	    else
	    {
	        Refresh_OnlyMasterItem();
	    }
    }

    public void SettingDatas(GuildShopItem ShopItem, UIGuild_Shop_Renewal panel_shop, bool isMaster)
    {
        // Clears the old bindings before the new item is applied, so a reused list entry does not
        // keep its previous record.
        _GuildShopItem = null;
        _clan_shop_arrange = null;
        
         _is_master = isMaster;
        _GuildShopItem = ShopItem;

        // Blanks every label and hides the lock, boss and point objects. This way nothing from a
        // previously bound item shows through once the new data is applied.
        _Label_Title.text = string.Empty;
        _Label_Desc.text = string.Empty;
        _Label_GuildPoint.text = string.Empty;
        _Label_LoyaltyPoint.text = string.Empty;
        _Label_Remain.text = string.Empty;
        _Label_Request.text = string.Empty;
        _Label_RemainCount.text = string.Empty;
        _Label_PurchasingLimit.text = string.Empty;

        _Icon_Lock.SetActive(false);
        _Icon_GuildGiantBoss.SetActive(false);
        _Point_Guild.SetActive(false);
        _Point_Loyalty.SetActive(false);


        _Label_Title.text = LocaleString.Find(_GuildShopItem.TitleKey);
        // Looks up the record keyed by (ShopType, Index), with Index cast to int.
        _clan_shop_arrange = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(_GuildShopItem.ShopType, (int) _GuildShopItem.Index));
        // With no record yet, a zero-count, zero-second record is added and looked up again, so
        // the field refers to what GuildManager holds. IsBuyable therefore returns false for such
        // an item under "C" or "T" until real data arrives.
        if (_clan_shop_arrange == null)
        {
            clan_shop_arrange a = new clan_shop_arrange();
            a.shop_type = ShopItem.ShopType;
            a.expire_type = ShopItem.ArrangeType;
            a.shop_index = (int) ShopItem.Index;
            a.item_cnt = 0;
            a.remain_sec = 0;
            GuildManager.instance.AddClanShopArrange(a);
            
            _clan_shop_arrange = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(_GuildShopItem.ShopType, (int) _GuildShopItem.Index));
        }

        // String Equals here is an exact, case-sensitive match. An IconType with no matching
        // string leaves every icon in both groups hidden, and a null IconType throws on the first
        // call.
        _Icon_Stamina.SetActive(ShopItem.IconType.Equals("Stamina"));
        _Icon_Gold.SetActive(ShopItem.IconType.Equals("Gold"));
        _Icon_Exp.SetActive(ShopItem.IconType.Equals("Exp"));
        _Icon_Growth_Unique.SetActive(ShopItem.IconType.Equals("GrowthUnique"));
        _Icon_PikunLottery.SetActive(ShopItem.IconType.Equals("PikunLottery"));
        _Icon_HeroLottery.SetActive(ShopItem.IconType.Equals("HeroLottery"));
        _Icon_StheroLottery.SetActive(ShopItem.IconType.Equals("StheroLottery"));
        _Icon_LuckBox1.SetActive(ShopItem.IconType.Equals("LuckBox1"));
        _Icon_LuckBox2.SetActive(ShopItem.IconType.Equals("LuckBox2"));
        _Icon_HeroPack1.SetActive(ShopItem.IconType.Equals("HeroPack1"));
        _Icon_HeroPack2.SetActive(ShopItem.IconType.Equals("HeroPack2"));
        _Icon_RunePack1.SetActive(ShopItem.IconType.Equals("RunePack1"));
        _Icon_RunePack2.SetActive(ShopItem.IconType.Equals("RunePack2"));
        _Icon_4HeroLottery.SetActive(ShopItem.IconType.Equals("4HeroLottery"));
        _Icon_5GoldRuneLottery.SetActive(ShopItem.IconType.Equals("5GoldRuneLottery"));
        _Icon_5GoldRuneSelect.SetActive(ShopItem.IconType.Equals("5GoldRuneSelect"));
        _Icon_5HeroLottery.SetActive(ShopItem.IconType.Equals("5HeroLottery"));
        _Icon_6HeroSelect.SetActive(ShopItem.IconType.Equals("6HeroSelect"));
        _Icon_6RuneSelect.SetActive(ShopItem.IconType.Equals("6RuneSelect"));
        _Icon_6GoldRuneSelect.SetActive(ShopItem.IconType.Equals("6GoldRuneSelect"));
        _Icon_6HeroLottery.SetActive(ShopItem.IconType.Equals("6HeroLottery"));
        _Icon_6RuneLottery.SetActive(ShopItem.IconType.Equals("6RuneLottery"));
        _Icon_6GoldRuneLottery.SetActive(ShopItem.IconType.Equals("6GoldRuneLottery"));
        _Icon_GuildNameChange.SetActive(ShopItem.IconType.Equals("GuildNameChange"));
        _Icon_7HeroLottery.SetActive(ShopItem.IconType.Equals("7HeroLottery"));
        _Icon_7GoldRuneLottery.SetActive(ShopItem.IconType.Equals("7GoldRuneLottery"));
        _Icon_7RuneLottery.SetActive(ShopItem.IconType.Equals("7RuneLottery"));
        _Icon_4HeroSelect.SetActive(ShopItem.IconType.Equals("4HeroSelect"));

        _Icon_SacrificeStamp.SetActive(ShopItem.IconType.Equals("SacrificeStamp"));
        _Icon_Karma.SetActive(ShopItem.IconType.Equals("Karma"));
        _Icon_IceEssence.SetActive(ShopItem.IconType.Equals("IceEssence"));
        _Icon_ElectricEssence.SetActive(ShopItem.IconType.Equals("ElectricEssence"));
        _Icon_EarthEssence.SetActive(ShopItem.IconType.Equals("EarthEssence"));
        _Icon_FireEssence.SetActive(ShopItem.IconType.Equals("FireEssence"));
        _Icon_Strengthen_W.SetActive(ShopItem.IconType.Equals("Strengthen_W"));
        _Icon_Strengthen_E.SetActive(ShopItem.IconType.Equals("Strengthen_E"));
        _Icon_Strengthen_ACC.SetActive(ShopItem.IconType.Equals("Strengthen_ACC"));
        _Icon_Karma_Stone.SetActive(ShopItem.IconType.Equals("Karma_Stone"));
        _Icon_IceEssence_Stone.SetActive(ShopItem.IconType.Equals("IceEssence_Stone"));
        _Icon_ElectricEssence_Stone.SetActive(ShopItem.IconType.Equals("ElectricEssence_Stone"));
        _Icon_EarthEssence_Stone.SetActive(ShopItem.IconType.Equals("EarthEssence_Stone"));
        _Icon_FireEssence_Stone.SetActive(ShopItem.IconType.Equals("FireEssence_Stone"));

        _NewSticker.SetActive(_GuildShopItem.IsNew == 1);

	    // Runs the view for the chosen mode once right away, so the entry is filled before the
	    // next Update.
	    if ( _is_master == true )
	    {
	        Refresh_OnlyMasterItem();
	    }
	    else
	    {
	        Refresh_MemberItem();
	    }
    }

    /// <summary>
    /// Returns false with no record, for "C" with item_cnt at or below 0, and for "T" with
    /// remain_sec at or below 0. Every other case returns true. For example, "T" with 120 seconds
    /// is buyable, and "F" with a record is always buyable.
    /// </summary>
    bool IsBuyable()
    {
        if ( _clan_shop_arrange == null )
            return false;
        
        if ( _clan_shop_arrange.expire_type == "C" && _clan_shop_arrange.item_cnt <= 0)
        
            return false;
            
        if ( _clan_shop_arrange.expire_type == "T" && _clan_shop_arrange.remain_sec <= 0)
            return false;
            
        return true;

    }
    void Refresh_OnlyMasterItem()
    {
        _Point_Guild.SetActive(true);

        // "{0:#,0}" groups thousands, so 12345 becomes "12,345" with the current culture's
        // separator.
        _Label_GuildPoint.text = string.Format("{0:#,0}", _GuildShopItem.ArrangeGuildPoint.Value);

        // Places the sprite left of the label. The result is the label's x, minus half its
        // rendered width (scale times relativeSize), minus the sprite's scale width. For example,
        // x 100, scale 20 and relativeSize 3 give a half width of 30; a sprite scale of 16 then
        // gives 100 - 30 - 16 = 54.
        float pos_x = _Label_GuildPoint.transform.localPosition.x - (_Label_GuildPoint.transform.localScale.x * _Label_GuildPoint.relativeSize.x * 0.5f) - _Sprite_GuildPoint.transform.localScale.x;
        _Sprite_GuildPoint.transform.localPosition = new Vector3(pos_x, _Sprite_GuildPoint.transform.localPosition.y, _Sprite_GuildPoint.transform.localPosition.z);
        
        // The master view never shows the remaining text. The member refresh turns the label back
        // on when the item is buyable.
        _Label_Remain.gameObject.SetActive(false);
        
        // Shows the pending purchase-request count only when it is above zero; otherwise the label
        // is cleared.
        GuildShopPurchaseRequestInfo req_info = GuildManager.instance.FindGuildShopPurchaseRequestInfo(_GuildShopItem.ShopType, (int)_GuildShopItem.Index);
		if (req_info != null)
		{
			if (req_info.RequestCount > 0)
            {
                _Label_Request.text = string.Format(LocaleString.Find("Lobby.Guild.Shop.PurchaseRequest2"), req_info.RequestCount);
            }
            else
            {
                _Label_Request.text = string.Empty;
            }
		}
		else
		{
			_Label_Request.text = string.Empty;
		}

        // Builds the description from the arrange type. For "T", ArrangePeriod seconds become
        // whole hours, truncated: 86400 gives 24 and 5400 gives 1. Other arrange types keep the
        // empty text set by SettingDatas.
        switch (_GuildShopItem.ArrangeType)
        {
            case "T":
                TimeSpan time = new TimeSpan(0, 0, (int) _GuildShopItem.ArrangePeriod);
                _Label_Desc.text = string.Format(LocaleString.Find("Lobby.Guild.Shop.MasterDescKeyTime"), LocaleString.Find(_GuildShopItem.NameKey), (int)time.TotalHours);
                break;
            case "C":
                _Label_Desc.text = string.Format(LocaleString.Find("Lobby.Guild.Shop.MasterDescKeyCount"), LocaleString.Find(_GuildShopItem.NameKey));
                break;
            case "F":
                _Label_Desc.text = LocaleString.Find(_GuildShopItem.DescKey);
                break;
        }
    }

    void Refresh_MemberItem()
    {
        _Point_Loyalty.SetActive(true);

        // An inactive item shows the boss icon and the localized undefined-price text, and none of
        // the ShopType handling below runs.
        if (_GuildShopItem.IsActive == 0)
        {
            _Icon_GuildGiantBoss.SetActive(true);
            _Icon_Lock.SetActive(false);
            _Label_LoyaltyPoint.text = LocaleString.Find("Lobby.Guild.Shop.PriceUndefined");
        }
        else
        {
            float pos_x = 0.0f;
            // ExpireCount and ExpireTime show the lock when the item is not buyable, while Special
            // shows the boss icon instead. Any other ShopType leaves the icons and price as
            // SettingDatas set them.
            switch (_GuildShopItem.ShopType)
            {
                case "ExpireCount":
                {
                    _Icon_GuildGiantBoss.SetActive(false);
                    _Icon_Lock.SetActive(!IsBuyable());

                    _Label_LoyaltyPoint.text = string.Format("{0:#,0}", _GuildShopItem.Price.Value);
                    pos_x = _Label_LoyaltyPoint.transform.localPosition.x - (_Label_LoyaltyPoint.transform.localScale.x * _Label_LoyaltyPoint.relativeSize.x * 0.5f) - _Sprite_LoyaltyPoint.transform.localScale.x;
                    _Sprite_LoyaltyPoint.transform.localPosition = new Vector3(pos_x, _Sprite_LoyaltyPoint.transform.localPosition.y, _Sprite_LoyaltyPoint.transform.localPosition.z);
                    break;
                }
	            case "ExpireTime":
	                _Icon_GuildGiantBoss.SetActive(false);
                    _Icon_Lock.SetActive(!IsBuyable());

                    _Label_LoyaltyPoint.text = string.Format("{0:#,0}", _GuildShopItem.Price.Value);
                    pos_x = _Label_LoyaltyPoint.transform.localPosition.x - (_Label_LoyaltyPoint.transform.localScale.x * _Label_LoyaltyPoint.relativeSize.x * 0.5f) - _Sprite_LoyaltyPoint.transform.localScale.x;
                    _Sprite_LoyaltyPoint.transform.localPosition = new Vector3(pos_x, _Sprite_LoyaltyPoint.transform.localPosition.y, _Sprite_LoyaltyPoint.transform.localPosition.z);

                    switch (_GuildShopItem.Type)
                    {
                        case "Stamina":
                            // Remaining daily purchases for Stamina. For example, ArrangeCount 3
                            // and item_cnt 3 give 0, which takes the limit branch below.
                            _RemainArrageCount = _GuildShopItem.ArrangeCount.Value - (int)_clan_shop_arrange.item_cnt;
                            // 판매 구입 개수가 하루만 적용되므로 날짜가 지나면 처리 해줘야 한다.
                            if( _RemainArrageCount <= 0 ) {
                                // Once server time passes StaminaLastBuyTime, item_cnt on the
                                // shared record is reset to 0. The next frame's refresh then
                                // computes the full ArrangeCount again, while this frame still
                                // shows the limit text.
                                if ( Player_Info.instance._serverDateTime.GetServerDateTime() > GuildManager.instance.StaminaLastBuyTime ) {
                                    _clan_shop_arrange.item_cnt = 0;    
                                }

                                _Label_RemainCount.text = string.Empty;
                                _Label_PurchasingLimit.text = LocaleString.Find("Lobby.Guild.Shop.BuyLimitDay");
                            }
                            else {
                                // Shows the remaining count with a fixed, non-localized suffix.
                                _Label_RemainCount.text = string.Format( "{0}개 남음" , _RemainArrageCount );
                            }
                            break;

                        // Same calculation as Stamina, but with no date-based reset, so the limit
                        // stays until item_cnt changes elsewhere.
                        case "Potion3":
                    	case "Gacha":
                            _RemainArrageCount = _GuildShopItem.ArrangeCount.Value - (int)_clan_shop_arrange.item_cnt;
                            if( _RemainArrageCount <= 0 ) {
                                _Label_RemainCount.text = string.Empty;
                                _Label_PurchasingLimit.text = LocaleString.Find("Lobby.Guild.Shop.BuyLimitDay");
                            }
                            else {
                                 _Label_RemainCount.text = string.Format( "{0}개 남음" , _RemainArrageCount );
                            }
                            break;
                    }
                    break;
                case "Special":
                {
                    _Icon_GuildGiantBoss.SetActive(!IsBuyable());
                    _Icon_Lock.SetActive(false);

                    _Label_LoyaltyPoint.text = string.Format("{0:#,0}", _GuildShopItem.Price.Value);
                    pos_x = _Label_LoyaltyPoint.transform.localPosition.x - (_Label_LoyaltyPoint.transform.localScale.x * _Label_LoyaltyPoint.relativeSize.x * 0.5f) - _Sprite_LoyaltyPoint.transform.localScale.x;
                    _Sprite_LoyaltyPoint.transform.localPosition = new Vector3(pos_x, _Sprite_LoyaltyPoint.transform.localPosition.y, _Sprite_LoyaltyPoint.transform.localPosition.z);

                    break;
                }
            }
        }

        // The member description is always the plain DescKey text, whatever the arrange type.
        _Label_Desc.text = LocaleString.Find(_GuildShopItem.DescKey);

        // A buyable item re-activates the remain label, which the master view had hidden.
        // Otherwise the three remaining and limit labels are blanked, and since this runs every
        // frame they stay blank while the item cannot be bought.
        if (IsBuyable())
        {
            _Label_Remain.gameObject.SetActive(true);
        }
        else
        {
            _Label_Remain.text = string.Empty;
            _Label_RemainCount.text = string.Empty;
            _Label_PurchasingLimit.text = string.Empty;
        }
    }

    void OnClick_Purchase()
    {
        // When TryLock returns false, the click is ignored.
        if (UITouchBlocker.TryLock(0.4f) == false) return;

        // An inactive item stops here with a message in both modes, before any point checks run.
        if (_GuildShopItem.IsActive == 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Ready"));
            return;
        }
        
        if (_is_master == true)
        {
            _PurchaseGuildMaster();
        }
        else
        {
            _PurchaseGuildMember();
        }
    }
    
    void _PurchaseGuildMaster()
    {
        // Only a guild admin can arrange items; everyone else gets the master-only message at the
        // end.
        if(GuildManager.instance.IsGuildAdmin()) {
            // Compares the guild's points, as ulong, with the arrange cost. Running short stops
            // the purchase before any confirm panel opens.
            if (GuildManager.instance.MyGuildInfo.guild_Point < (ulong)_GuildShopItem.ArrangeGuildPoint.Value)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.NotEnoughGuildPoint"));
                return;
            }

            // For a count item that is still buyable, the earlier arrangement has stock left, so
            // arranging it again is refused.
            if (_GuildShopItem.ArrangeType.Equals("C"))
            {
                if (IsBuyable())
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.AlreadyBuy"));
                    return;
                }
            }

            // "F" items run their registered function, if there is one, and never reach the
            // arrange request.
            if (_GuildShopItem.ArrangeType.Equals("F"))
            {
                if (m_ItemFunc.ContainsKey(_GuildShopItem.FuncType))
                {
                    m_ItemFunc[_GuildShopItem.FuncType]();
                }
                return;
            }
            
            // After confirmation, this starts the arrange coroutine. Its completion callback
            // clears this item's pending request: it empties the GuildManager request fields when
            // they point at this item and sets RequestCount to 0. It then refreshes the master
            // view and shows the bought message.
            PanelRoot.Show<UIPanel_Message_GuildShop>().SettingDatas(true, _GuildShopItem,
               () =>
               {
	               StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_C(_GuildShopItem.ShopType, (int) _GuildShopItem.Index,(() =>
                        {
                        	  GuildShopPurchaseRequestInfo req_info = GuildManager.instance.FindGuildShopPurchaseRequestInfo(_GuildShopItem.ShopType, (int)_GuildShopItem.Index);
							  if (req_info != null)
							  {
							  	if (GuildManager.instance.MyGuildShopRequestShopType == _GuildShopItem.ShopType &&
                                   GuildManager.instance.MyGuildShopRequestShopIndex == (int)_GuildShopItem.Index )
                                {
                                    GuildManager.instance.MyGuildShopRequestShopType = string.Empty;
                                    GuildManager.instance.MyGuildShopRequestShopIndex = 0;
                                }
							  	req_info.RequestCount = 0;
							  	
							  }
                                Refresh_OnlyMasterItem();

                                string msg = string.Format(LocaleString.Find("Lobby.Guild.Shop.MasterBuy"), LocaleString.Find(_GuildShopItem.NameKey));
	                			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
                            })));
               });
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.Guild.Shop.BuyableMaster"));
       	}
    }

    void _PurchaseGuildMember()
    {
        if (IsBuyable())
        {
            // When the player is not found in the guild user list, the click does nothing and no
            // message appears.
            GuildUserinfo _My_GuildUserinfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (_My_GuildUserinfo == null)
                return;
            
            // Loyalty is widened to long and the price is cast to int before comparing. For
            // example, loyalty 500 against price 800 shows the not-enough-loyalty message.
            if ((long)(ulong)_My_GuildUserinfo.loyalty < (int)_GuildShopItem.Price)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.Guild.Shop.NotEnoughLoyalty"));
                return;
            }

            // After confirmation, the coroutine is chosen by arrange type. Arrange types other
            // than "T" and "C" start nothing.
            PanelRoot.Show<UIPanel_Message_GuildShop>().SettingDatas(false, _GuildShopItem,
                () =>
                {
                    switch (_GuildShopItem.ArrangeType)
                    {
                        case "T":
                            StartCoroutine( Coroutine_PurchaseGuildMember_Time() );
                            break;
                        case "C":
                            StartCoroutine( Coroutine_PurchaseGuildMember_Count() );
                            break;
                    }
                });
        }
        else if(_GuildShopItem.ShopType.Equals("Special"))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.Shop.Guild.NotBuyGuildBoss"));
        }
        else if (GuildManager.instance.IsGuildAdmin())
        {
            // An admin cannot send a purchase request, so a fixed, non-localized message is shown.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( "길드장은 구입 요청을 할 수 없습니다." );
        }
        else
        {
            // Only one pending request is allowed. When GuildManager already has one, the player
            // only sees a message.
            if (GuildManager.instance.IsGuiildShopRequest)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.PurchaseRequestAlready"));
            }
            else
            {
                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Common.Shop.Guild.NotBuyOnlyMaster"), () =>
                    {
                        // The request coroutine is started through RootScript rather than this
                        // component's StartCoroutine.
                        RootScript.StartRootCoroutine( GuildManager.instance.Coroutine_GuildShopItemPurchaseRequest(_GuildShopItem.ShopType, (int) _GuildShopItem.Index) );
                    },
                    null, LocaleString.Find("Lobby.Guild.Shop.PurchaseRequest"), LocaleString.Find("Common.Close"));
            }
        }
    }

    IEnumerator Coroutine_PurchaseGuildMember_Time()
    {
        switch (_GuildShopItem.Type)
        {
            case "Stamina":
            {
                // Refuses the purchase when the mission coin plus Quentity would reach
                // Int32.MaxValue. For example, Current 2147483600 plus 100 is over the limit.
                if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current + (int) _GuildShopItem.Quentity >= Int32.MaxValue)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Mail.MaxStamana"));
                    yield break;
                } 
                else if( (int)_GuildShopItem.ArrangeCount != 0  && _RemainArrageCount <= 0 && Player_Info.instance._serverDateTime.GetServerDateTime() < GuildManager.instance.StaminaLastBuyTime ){
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage("하루 동안 구매할 수 있는 개수를 초과하였습니다.\n자정이 지나면 재구매 가능해집니다.");
                    yield break;
                }
                else
                {
                    // Waits for the buy coroutine, then shows the stamina message with Quentity.
                    // It does not check the result first.
                    yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_PLAYCOIN_U(_GuildShopItem.ShopType, (int)_GuildShopItem.Index));
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Guild.Shop.BuyStamina"), _GuildShopItem.Quentity));
                }
                break;
            }
            // Gold and exp potions use the same buff purchase and differ only in their result
            // message.
            case "GoldPotion":
            {
                yield return StartCoroutine( GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_BUFF_C(_GuildShopItem.ShopType, (int) _GuildShopItem.Index) );
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.BuyGold"));
                break;
            }
            case "ExpPotion":
            {
                yield return StartCoroutine( GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_BUFF_C(_GuildShopItem.ShopType, (int) _GuildShopItem.Index) );
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.BuyExp"));
                break;
            }
            // Other types are bought only when SaveDetail is the string "true". The message
            // appears only if ServerReadOK is set after the call; otherwise nothing is bought or
            // shown.
            default:
            {
                if (_GuildShopItem.SaveDetail.Equals("true"))
                {
                    yield return StartCoroutine( GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_DETAIL_U(_GuildShopItem.ShopType, (int) _GuildShopItem.Index, null) );
                    if (GuildManager.instance.ServerReadOK)
                    {
                        string msg = string.Format(LocaleString.Find("Lobby.Guild.Shop.BuyProduct"), LocaleString.Find(_GuildShopItem.TitleKey));
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
                    }
                }
                break;
            }
        }
        yield break;
    }

    IEnumerator Coroutine_PurchaseGuildMember_Count()
    {
        // SaveDetail "true" goes through the detail purchase, and anything else goes through the
        // count purchase. In both cases the result message comes from the completion callback
        // given to the coroutine.
        if (_GuildShopItem.SaveDetail.Equals("true"))
        {
            yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_DETAIL_U(_GuildShopItem.ShopType,(int) _GuildShopItem.Index, ()=>
            {
                string msg = string.Format(LocaleString.Find("Lobby.Guild.Shop.BuyProduct"), LocaleString.Find(_GuildShopItem.TitleKey));
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
            }));
        }
        else
        {
            yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_COUNT_U(_GuildShopItem.ShopType ,(int) _GuildShopItem.Index, ()=>
            {
                string msg = string.Format(LocaleString.Find("Lobby.Guild.Shop.BuyProduct"), LocaleString.Find(_GuildShopItem.TitleKey));
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
            }));
        }
        yield break;
    }
    
        /// <summary>
        /// Opens the rename panel in guild-name mode. It is reached through m_ItemFunc when the
        /// master buys the "GuildNameChange" item.
        /// </summary>
        void OnFunc_GuildNameChange()
    {
        PanelRoot.Show<UIPanel_ChangeName>().Mode = UIPanel_ChangeName.eMode.GUILD_NAME;
    }
}
