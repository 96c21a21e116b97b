/*
 * Drives one card in a shop list. UpdateInfo first resets its widgets, then fills them from the
 * assigned shopItemInfo: stickers, class and hero-type icons, the item sprite, one price group
 * chosen by CashType, and the title, description and event-store gauge text. A click runs through
 * OnClick_BuyItem to OnBuyItem. When UIPanel_EventStore is open, OnBuyItem hands the item to that
 * panel; otherwise it checks mileage and mail count before opening a confirmation dialog whose
 * callback starts a coroutine waiting on ShopManager's mileage purchase. shopItemInfo must be
 * assigned before UpdateInfo runs, and every inspector field UpdateInfo touches must be wired.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIEvent_Mileage_ShopItem : MonoBehaviour
{
	public UILabel						label_Title;
	public UILabel						label_Desc;
	public GameObject					Gem;
	public UISprite 					sprite_Gem;
	public UILabel						label_Gem;
	public GameObject					HonorPt;
	public UISprite						sprite_HonorPt;
	public UILabel						label_HonorPt;
	public	GameObject					Gold;
	public	UISprite					sprite_Gold;
	public	UILabel						label_Gold;
	public	GameObject					Karma;
	public	UISprite					sprite_Karma;
	public	UILabel						label_Karma;
	public	GameObject					Mileage;
	public	UISprite					sprite_Mileage;
	public	UILabel						label_Mileage;
	public GameObject					SoulStone;
	public UISprite						sprite_SoulStone;
	public UILabel						label_SoulStone;
	public GameObject					Sticker;
	public UILabel						label_Time;
	public UILabel						label_Sticker_Sale;
	public GameObject					MarkSticker;
	public UILabel						label_MarkSticker;
	public GameObject					RandomEvolutionTicket;
	public UILabel						label_RandomEvolutionTicket;
	public GameObject					Stamina;
	public UILabel						label_Stamina;
	public GameObject					SoldOutSticker;
	public GameObject					FreeGacha;
	public UILabel						label_GageTitle;
	public UILabel						label_GageTitle_count;
	public GameObject					NewSticker;
	public	GameObject					EventSticker;

	/// <summary>
	/// Icon whose sprite name, scale and rotation SettingItemSprite rebuilds on each UpdateInfo
	/// call.
	/// </summary>
	public UISprite						sprite_Item;
	
	private ShopItemInfo				_ShopItemInfo;
	/// <summary>
	/// Item shown by this card. UpdateInfo, SettingShopItemType and the purchase path all read it;
	/// a null value leaves the card blank and makes clicks do nothing.
	/// </summary>
	public ShopItemInfo					shopItemInfo{get{return _ShopItemInfo;}set{_ShopItemInfo = value;}}
	public UIClassIcon					classIcon;
	public UITypeIcon					HeroTypeIcon;
	public UIRuneIcon					RuneTypeIcon;
	/// <summary>
	/// Drops this component's references to its widgets, icons and item info when it is destroyed.
	/// </summary>
	void OnDestroy()
	{		
		label_Title				= null;
		label_Desc				= null;
		Gem						= null;
		sprite_Gem				= null;
		label_Gem				= null;
		HonorPt					= null;
		sprite_HonorPt			= null;
		label_HonorPt			= null;
		Gold					= null;
		sprite_Gold				= null;
		label_Gold				= null;
		Karma					= null;
		sprite_Karma			= null;
		label_Karma				= null;
		Mileage					= null;
		sprite_Mileage			= null;
		label_Mileage			= null;
		Sticker					= null;
		label_Time				= null;
		label_Sticker_Sale		= null;
		MarkSticker				= null;
		label_MarkSticker		= null;
		SoldOutSticker			= null;
		FreeGacha				= null;
		label_GageTitle			= null;
		label_GageTitle_count   = null;
		NewSticker				= null;
		EventSticker			= null;

		sprite_Item				= null;
		
		_ShopItemInfo			= null;
		classIcon				= null;
		HeroTypeIcon			= null;
		RuneTypeIcon			= null;
		SoulStone				= null;
		sprite_SoulStone		= null;
		label_SoulStone			= null;	
		sprite_SoulStone		= null;
		label_SoulStone			= null;
		RandomEvolutionTicket	= null;
		label_RandomEvolutionTicket = null;
		Stamina					= null;
		label_Stamina			= null;
	}
	
	/// <summary>
	/// The reset block runs before anything is shown, so a card reused for another item keeps no
	/// stale price, sticker or icon. A null item returns right after the reset with everything
	/// hidden.
	/// </summary>
	public	void	UpdateInfo()
	{
		label_Title.text		= string.Empty;
		label_Desc.text			= string.Empty;
		label_Gem.text			= string.Empty;
		label_HonorPt.text		= string.Empty;
		label_Gold.text			= string.Empty;
		label_Karma.text		= string.Empty;
		label_Mileage.text      = string.Empty;
		label_SoulStone.text    = string.Empty;

		Gem.SetActive(false);
		HonorPt.SetActive(false);
		Gold.SetActive(false);
		Karma.SetActive(false);
		Mileage.SetActive(false);
		SoulStone.SetActive(false);
		Sticker.SetActive(false);
		MarkSticker.SetActive(false);
		FreeGacha.SetActive(false);
		NewSticker.SetActive(false);
		EventSticker.SetActive(false);
       
        sprite_Item.spriteName		= string.Empty;	
        
		label_Time.text				= string.Empty;
		label_Sticker_Sale.text		= string.Empty;
		label_GageTitle.text		= string.Empty;
		label_GageTitle_count.text  = string.Empty;
        
		classIcon.gameObject.SetActive(false);
		HeroTypeIcon.gameObject.SetActive(false);
		RuneTypeIcon.gameObject.SetActive(false);

		SoldOutSticker.SetActive(false);

		RandomEvolutionTicket.SetActive(false);
		label_RandomEvolutionTicket.text = string.Empty;

		Stamina.SetActive(false);
		label_Stamina.text = string.Empty;

		if(shopItemInfo == null)
			return;
		
		if(shopItemInfo.SoldOut)
			SoldOutSticker.SetActive(true);
		
		if(shopItemInfo.NewSticker)
			NewSticker.SetActive(true);
		
		if(shopItemInfo.EventSticker)
			EventSticker.SetActive(true);

		// SalePrice is formatted into the localized discount text; 0 or less keeps the mark
		// hidden. For example, SalePrice 30 fills the string's first placeholder with 30.
		if(0 < shopItemInfo.SalePrice)
		{
			MarkSticker.SetActive(true);
			label_MarkSticker.text = string.Format( LocaleString.Find("Shop.DisCountEvent"), shopItemInfo.SalePrice );
		}

		// ClassNum is passed as both arguments of SetHeroClass; a value of 0 or below leaves the
		// class icon hidden.
		if(0 < shopItemInfo.ClassNum)
		{
			classIcon.gameObject.SetActive(true);
			classIcon.SetHeroClass(shopItemInfo.ClassNum, shopItemInfo.ClassNum);
		}
		
		// eType.Max marks an item with no hero type; any other value shows the type icon set to
		// that type.
		if(Hero_Formula_Info.eType.Max != shopItemInfo.HeroType)
		{				
			HeroTypeIcon.gameObject.SetActive(true);
			HeroTypeIcon.HeroType = (Hero_Formula_Info.eType)shopItemInfo.HeroType;
		}
				
		SettingItemSprite();
		
		float	positionX = 0.0f;
		
		// Only the group matching CashType is activated; a CashType not listed here leaves every
		// price group hidden. Each case writes the price with "{0:#,0}" digit grouping, so 12345
		// becomes "12,345" under a comma-grouping culture and 0 stays "0", and then moves the icon
		// to the left of the label.
		switch(shopItemInfo.CashType)
		{
			case ShopItem.eCashType.Gem:
				Gem.SetActive(true);
				label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
				// The label is treated as centred on its x. localScale.x * relativeSize.x is its
				// drawn width, half of that reaches its left edge, and the icon's own scale.x is
				// subtracted so the icon sits flush against it. Example: label x 40, scale 20 and
				// relativeSize 3 give width 60 and left edge 10, so a 24-wide icon is placed at
				// -14.
				positionX = label_Gem.transform.localPosition.x - label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f - sprite_Gem.transform.localScale.x;
				sprite_Gem.transform.localPosition= new Vector3(positionX, sprite_Gem.transform.localPosition.y, sprite_Gem.transform.localPosition.z);
				break;
			case ShopItem.eCashType.Gold:
				Gold.SetActive(true);
				label_Gold.text = string.Format("{0:#,0}", shopItemInfo.Price);
				positionX = label_Gold.transform.localPosition.x - label_Gold.transform.localScale.x * label_Gold.relativeSize.x * 0.5f - sprite_Gold.transform.localScale.x;
				sprite_Gold.transform.localPosition= new Vector3(positionX, sprite_Gold.transform.localPosition.y, sprite_Gold.transform.localPosition.z);
				break;
			case ShopItem.eCashType.HonorPt:
				HonorPt.SetActive(true);
				label_HonorPt.text = string.Format("{0:#,0}", shopItemInfo.Price);
				positionX = label_HonorPt.transform.localPosition.x - label_HonorPt.transform.localScale.x * label_HonorPt.relativeSize.x * 0.5f - sprite_HonorPt.transform.localScale.x;
				sprite_HonorPt.transform.localPosition= new Vector3(positionX, sprite_HonorPt.transform.localPosition.y, sprite_HonorPt.transform.localPosition.z);
				break;
			case ShopItem.eCashType.Karma:	
				Karma.SetActive(true);
				label_Karma.text = string.Format("{0:#,0}", shopItemInfo.Price);
				positionX = label_Karma.transform.localPosition.x - label_Karma.transform.localScale.x * label_Karma.relativeSize.x * 0.5f - sprite_Karma.transform.localScale.x;
				sprite_Karma.transform.localPosition= new Vector3(positionX, sprite_Karma.transform.localPosition.y, sprite_Karma.transform.localPosition.z);
				break;			
			case ShopItem.eCashType.Mileage:	
				Mileage.SetActive(true);
				label_Mileage.text = string.Format("{0:#,0}", shopItemInfo.Price);
				positionX = label_Mileage.transform.localPosition.x - label_Mileage.transform.localScale.x * label_Mileage.relativeSize.x * 0.5f - sprite_Mileage.transform.localScale.x;
				sprite_Mileage.transform.localPosition= new Vector3(positionX, sprite_Mileage.transform.localPosition.y, sprite_Mileage.transform.localPosition.z);
				break;
			case ShopItem.eCashType.SoulStone:
				SoulStone.SetActive(true);
				label_SoulStone.text = string.Format("{0:#,0}", shopItemInfo.Price);
				positionX = label_SoulStone.transform.localPosition.x - label_SoulStone.transform.localScale.x * label_SoulStone.relativeSize.x * 0.5f - sprite_SoulStone.transform.localScale.x;
				sprite_SoulStone.transform.localPosition= new Vector3(positionX, sprite_SoulStone.transform.localPosition.y, sprite_SoulStone.transform.localPosition.z);
				break;
			case ShopItem.eCashType.Stamina:
				Stamina.SetActive(true);
				label_Stamina.text = string.Format("{0:#,0}", shopItemInfo.Price);
				positionX = label_Stamina.transform.localPosition.x - label_Stamina.transform.localScale.x * label_Stamina.relativeSize.x * 0.5f - label_Stamina.transform.localScale.x;
				Stamina.transform.localPosition = new Vector3(positionX, RandomEvolutionTicket.transform.localPosition.y, RandomEvolutionTicket.transform.localPosition.z);
				break;
			case ShopItem.eCashType.RandEvolutionTicket:
				RandomEvolutionTicket.SetActive(true);
				label_RandomEvolutionTicket.text = string.Format("{0:#,0}", shopItemInfo.Price);
				// Unlike the sprite-based cases, this moves the whole RandomEvolutionTicket group
				// and subtracts that group's scale.x.
				positionX = label_RandomEvolutionTicket.transform.localPosition.x - label_RandomEvolutionTicket.transform.localScale.x * label_RandomEvolutionTicket.relativeSize.x * 0.5f - RandomEvolutionTicket.transform.localScale.x;
				RandomEvolutionTicket.transform.localPosition = new Vector3(positionX, RandomEvolutionTicket.transform.localPosition.y, RandomEvolutionTicket.transform.localPosition.z);
				break;
		}

		SettingShopItemType();
	}	

	/// <summary>
	/// Sets the title and description to TitleKey and DescKey exactly as given, without passing
	/// them through LocaleString.Find. When UIPanel_EventStore is open it also shows the FreeGacha
	/// gauge and its two count labels.
	/// </summary>
	void SettingShopItemType()
	{
		if(PanelRoot.Contains<UIPanel_EventStore>())
		{
			if(null != label_GageTitle)
			{
				FreeGacha.SetActive(true);
			
				// RemainCount and the player's EventStoreMaxCount fill placeholders 0 and 1; for
				// example, 3 and 10 fill them with 3 and 10.
				label_GageTitle.text    = string.Format(LocaleString.Find("Shop.EventShop.EventCountTitle"), shopItemInfo.RemainCount, Player_Info.instance.EventStoreMaxCount );
			}
			
			if(null != label_GageTitle_count)
			{
				// This count line takes only the maximum, not the remaining count.
				label_GageTitle_count.text = string.Format(LocaleString.Find("Shop.EventShop.EventCount"), Player_Info.instance.EventStoreMaxCount);
			}

			if(null != label_Title)
				label_Title.text = shopItemInfo.TitleKey;
			if(null != label_Desc)
				label_Desc.text = shopItemInfo.DescKey;
		}
		else
		{
			if(null != label_Title)
				label_Title.text      = shopItemInfo.TitleKey;
			if(null != label_Desc)
				label_Desc.text       = shopItemInfo.DescKey;
		}
	}
	
	/// <summary>
	/// Sets the sprite from SpriteName and resizes it to its native pixel size with
	/// MakePixelPerfect, then applies a multiplier chosen by sprite name. Pixel-perfect size and
	/// identity rotation are restored first, so repeated UpdateInfo calls do not compound scaling
	/// or rotation. Example: a 100x100 "shop_item" sprite ends at 70x70 and a "luckybox_02" sprite
	/// at 160x160; names not listed keep their native size.
	/// </summary>
	void SettingItemSprite()
	{
       sprite_Item.spriteName = shopItemInfo.SpriteName;
       sprite_Item.MakePixelPerfect();
	    
		// Resetting here stops a tilt from an earlier "strengthen_" sprite from carrying over.
		// Those three sprites get a 20-degree turn about the back axis and keep their
		// pixel-perfect scale.
		sprite_Item.cachedTransform.localRotation = Quaternion.identity;
		if(string.Equals(shopItemInfo.SpriteName, "lottery_sthero") 
		|| string.Equals(shopItemInfo.SpriteName, "shop_gold1000"))
			sprite_Item.cachedTransform.localScale = sprite_Item.cachedTransform.localScale * 0.63f;

		else if(string.Equals(shopItemInfo.SpriteName, "lottery_item"))
			sprite_Item.cachedTransform.localScale = sprite_Item.cachedTransform.localScale * 0.6f;
		
		else if(string.Equals(shopItemInfo.SpriteName, "shop_item") 
		|| string.Equals(shopItemInfo.SpriteName, "shop_gem30"))
			sprite_Item.cachedTransform.localScale = sprite_Item.cachedTransform.localScale * 0.7f;

		else if(string.Equals(shopItemInfo.SpriteName, "icon_buff_statusup") 
		|| string.Equals(shopItemInfo.SpriteName, "coin_Effect1"))		
			sprite_Item.cachedTransform.localScale = sprite_Item.cachedTransform.localScale * 2.0f;
		
		else if(string.Equals(shopItemInfo.SpriteName, "lottery_rendomevo") 
		|| string.Equals(shopItemInfo.SpriteName, "luckybox_key"))		
			sprite_Item.cachedTransform.localScale = sprite_Item.cachedTransform.localScale * 1.3f;
		
		else if(string.Equals(shopItemInfo.SpriteName, "luckybox_01") 
		|| string.Equals(shopItemInfo.SpriteName, "luckybox_02")
		|| string.Equals(shopItemInfo.SpriteName, "luckybox_03"))		
			sprite_Item.cachedTransform.localScale = sprite_Item.cachedTransform.localScale * 1.6f;
		
		else if(string.Equals(shopItemInfo.SpriteName, "strengthen_w")
		|| string.Equals(shopItemInfo.SpriteName, "strengthen_e")
		|| string.Equals(shopItemInfo.SpriteName, "strengthen_acc"))			
			sprite_Item.cachedTransform.localRotation = Quaternion.Euler(Vector3.back * 20.0f);
	}
	
	/// <summary>
	/// Returns the localized element name for the current item's HeroType (Ice, Fire, Electric or
	/// Earth) and null for any other value.
	/// </summary>
	string strHeroType(ShopItem.eType HeroType)
	{
		string TypeName = null;
		
		switch(shopItemInfo.HeroType)
		{
		case Hero_Formula_Info.eType.Ice:
			TypeName = LocaleString.Find("Ice");
			break;
		case Hero_Formula_Info.eType.Fire:
			TypeName = LocaleString.Find("Fire");
			break;
		case Hero_Formula_Info.eType.Electric:
			TypeName = LocaleString.Find("Electric");
			break;
		case Hero_Formula_Info.eType.Earth:
			TypeName = LocaleString.Find("Earth");
			break;
		}
		return TypeName;
	}
	
	/// <summary>
	/// Returns the localized name for a rune item type and null for non-rune types. Red, blue and
	/// green also switch on RuneTypeIcon with the matching colour; gold, RGB and top-king return
	/// only the name.
	/// </summary>
	string strRuneType(ShopItem.eType RType)
	{
		string RuneName = null;
		
		switch(RType)
		{
		case ShopItem.eType.RedRune:	
			RuneTypeIcon.gameObject.SetActive(true);
			RuneTypeIcon.RuneType = Record_Rune_Info.eType.red;			
			RuneName = LocaleString.Find("Common.RedRune");	
			break;
		case ShopItem.eType.BlueRune:
			RuneTypeIcon.gameObject.SetActive(true);
			RuneTypeIcon.RuneType = Record_Rune_Info.eType.blue;
			RuneName = LocaleString.Find("Common.BlueRune");
			break;
		case ShopItem.eType.GreenRune:
			RuneTypeIcon.gameObject.SetActive(true);
			RuneTypeIcon.RuneType = Record_Rune_Info.eType.green;
			RuneName = LocaleString.Find("Common.GreenRune");
			break;
		case ShopItem.eType.GoldRune:
			RuneName = LocaleString.Find("Common.GoldRune");
			break;
		case ShopItem.eType.RGBRune:	
			RuneName = LocaleString.Find("Common.NormalRune");
			break;
		case ShopItem.eType.TopKingRune:
			RuneName = LocaleString.Find("Common.KingRune");
			break;
		}
		return RuneName;
	}

	/// <summary>
	/// Does nothing when there is no item, the item is sold out, or UITouchBlocker.TryLock(0.4f)
	/// returns false; otherwise it starts the purchase.
	/// </summary>
	void OnClick_BuyItem()
	{
		if(shopItemInfo == null)
			return;
				
		if(shopItemInfo.SoldOut)
			return;
		
		if(!UITouchBlocker.TryLock(0.4f))
			return;

		OnBuyItem();
	}

	void OnBuyItem()
	{
		if(PanelRoot.Contains<UIPanel_EventStore>())
		{	// 상점이 아닌 이벤트 스토어에서 이벤트가 발생합니다.
			PanelRoot.Get<UIPanel_EventStore>().BuyFunction(shopItemInfo);
		}
		else
		{
			// The comparison is strict: a price of 500 with 500 mileage passes, while 300 mileage
			// shows the shortage message and stops.
			if(shopItemInfo.Price > Player_Info.instance.UserMileage)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.MileageShop.ShortageMileage"), null);
				return;
			}
			// Stops once MailManager's MailCount reaches Player_Info's Mail_Current_Count. With a
			// current count of 50, 49 mails pass (49 < 49 is false) and 50 mails stop.
			if(Player_Info.instance.Mail_Current_Count-1 < MailManager.instance.MailCount)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.104030002"), null);
				return;
			}

			// The dialog text takes the price, title key and quantity, and BuyMileageItem is
			// passed as its callback; the purchase itself is not started here.
			PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage( string.Format(LocaleString.Find("Shop.MileageShop.AgreeMileageBuy"), shopItemInfo.Price, shopItemInfo.TitleKey, shopItemInfo.Quantity)
			                                                            , shopItemInfo.Price
			                                                            , UIPanel_Message_YesNo_UseGoods.Type.eMileage
			                                                            , new UIPanel_Message_YesNo_UseGoods.on_Callback( BuyMileageItem )
																		, null
																		, string.Empty
																		, string.Empty );
		}
	}

	/// <summary>
	/// The coroutine is started on this component, so it is tied to this card's GameObject and
	/// stops if that object is destroyed or deactivated.
	/// </summary>
	void BuyMileageItem()
	{
		StartCoroutine( Coroutine_BuyMileageitem() );
	}

	IEnumerator Coroutine_BuyMileageitem()
	{
		// Runs ShopManager's mileage purchase as a nested coroutine, reading shopItemInfo at the
		// moment the dialog callback fires.
		yield return StartCoroutine(ShopManager.instance.Coroutine_BuyMileageItem(shopItemInfo));
	}
}
