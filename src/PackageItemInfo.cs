/*
 * Shop data holders: package and premium purchase records, popup shop entries, and ShopItemInfo,
 * which lays runtime values over an attached ShopItem record. In ShopItemInfo most getters return
 * their own field unless it is zero or empty and a record is attached, in which case the record's
 * value is used instead. A second group returns the record's value whenever a record exists, a few
 * read only from the record, and the rest keep local values only. The classes do not check any of
 * the values they hold.
 */
using UnityEngine;

public class PackageItemInfo {
	public long			shop_no			= 0;
	public string		shop_type		= string.Empty;
	public string		item_type		= string.Empty;
	public int			quantity		= 0;
	public string 		product_id		= string.Empty;
	public string		cash_type		= string.Empty;
	public int			price			= 0;
	public float		displayPrice	= 0;

	public string		title			= string.Empty;
	public string		desc			= string.Empty;
	public int			package_index	= 0;
	public int			purchase_cnt	= 0;
	public long			remain_sec		= 0;
}
public class PremiumPurchaseInfo {
	public long			shop_no			= 0;
	public string		shop_type		= string.Empty;
	public int			purchase_cnt	= 0;
}


public class PopupShopItemInfo {
	public enum E_Type	{ Package }
	public int			Index;
	public string		shop_type	= string.Empty;
	public E_Type		Type;
	public string		StoreProductId = string.Empty;
	public int			Price;
	public float		DisplayPrice;
	public int			RegenHour;			// 갱신 시간
	public int			RegenAfterPurchase;	// 구매 후 갱신 시간
	public int			RegenProb;			// 갱신 확률
	public bool			IsPremiumItem;
	public int			purchase_cnt		= 0;


	public int			ShopNo;
	/// <summary>
	/// Has no initializer, so it is null until assigned.
	/// </summary>
	public string[]		LimitValue1;
	public int			LimitValue2;
	public int			LimitValue3;
	public int			LimitValue4;
	public int			LimitValue5;
	public int			LimitValue6;
	public int			LimitValue7;
	public int			LimitValue8;
	public string		Trigger				= string.Empty;
}

public class ShopItemInfo{
	/// <summary>
	/// When this is null every getter returns its own field or a fixed default; when set, it
	/// supplies values according to each getter's rule.
	/// </summary>
	public ShopItem recordShopItem = null;

	private int index = 0;
	private ShopItem.eType type = 0;						// 창고 - 타입()
	private ShopItem.eCashType cashType = 0;				// 상점 - 타입
	private int period = 0;
	private int repurchase_period = 0;
	private int quantity = 0;
	private int bonusquantity = 0;
	private int price = 0;
	private float display_price = 0;
	private bool newsticker = false;						// 신상품 여부
	private bool eventsticker = false;						// 이벤트 상품 여부
	private string titleKey = string.Empty;
	private string descKey = string.Empty;
	private string sprite = string.Empty;
	private string spritename = string.Empty;

	// 월드용
	private int salePrice = 0;
	// 에테르용
	private bool newRelease = false;

	private bool bIsSoldout = false;
	public string shop_type		= string.Empty;

	private string storeProductId = string.Empty;

	private int remainCount = 0;

	/// <summary>
	/// Zero means unset: with index 0 and a record whose Index is 7 the getter returns 7. Setting 0
	/// therefore cannot hide a record's nonzero value.
	/// </summary>
	public int Index{
		get {
			if(index==0 && recordShopItem!=null)
				return (int)recordShopItem.Index;

			return index;
		}
		set {
			index = value;
		}
	}

	/// <summary>
	/// The enum value 0 is treated as unset in the same way as Index; CashType follows the same
	/// rule.
	/// </summary>
	public ShopItem.eType Type{
		get {
			if(type==0 && recordShopItem!=null)
				return recordShopItem.Type;

			return type;
		}
		set {
			type = value;
		}
	}

	public ShopItem.eCashType CashType{
		get {
			if(cashType==0 && recordShopItem!=null)
				return recordShopItem.CashType;

			return cashType;
		}
		set {
			cashType = value;
		}
	}
	
	/// <summary>
	/// A null or empty local id counts as unset and defers to the record's id.
	/// </summary>
	public string StoreProductId
	{
		get
		{
			if (string.IsNullOrEmpty(storeProductId) && recordShopItem != null)
				return recordShopItem.StoreProductId;

			return storeProductId;
		}
		set
		{
			storeProductId = value;
		}
	}
	
	public int Period{
		get {
			if(period==0 && recordShopItem!=null)
				return (int)recordShopItem.Period;
			
			return period;
		}
		set {
			period = value;
		}
	}

	public int RePurchasePeriod{
		get {
			if(repurchase_period==0 && recordShopItem!=null)
				return (int)recordShopItem.RePurchasePeriod;
			
			return repurchase_period;
		}
		set {
			repurchase_period = value;
		}
	}

	public int Quantity{
		get {
			if(quantity==0 && recordShopItem!=null)
				return (int)recordShopItem.Quantity;

			return quantity;
		}
		set {
			quantity = value;
		}
	}	

	public int BonusQuantity{
		get {
			if(bonusquantity==0 && recordShopItem!=null)
				return (int)recordShopItem.BonusQuantity;

			return bonusquantity;
		}
		set {
			bonusquantity = value;
		}
	}
	
	public int Price{
		get {
			if(price==0 && recordShopItem!=null)
				return (int)recordShopItem.Price;
			
			return price;
		}
		set {
			price = value;
		}
	}

	public float DisplayPrice{
		get {
			if(display_price==0f && recordShopItem!=null)
				return (int)recordShopItem.Price;
			
			return display_price;
		}
		set {
			display_price = value;
		}
	}
	
	public string TitleKey{
		get {
			if(string.IsNullOrEmpty(titleKey) && recordShopItem!=null)
				return recordShopItem.TitleKey;
			
			return titleKey;
		}
		set {
			titleKey = value;
		}
	}
	
	public string DescKey{
		get {
			if(string.IsNullOrEmpty(descKey) && recordShopItem!=null)
				return recordShopItem.DescKey;
			
			return descKey;
		}
		set {
			descKey = value;
		}
	}

	public string Sprite{
		get {
			return sprite;
		}
		set {
			sprite = value;
		}
	}
	
	/// <summary>
	/// Unlike the zero-check getters, the record's value wins whenever a record is attached, so the
	/// setter matters only when there is none; EventSticker, SpriteName, SalePrice and NewRelease
	/// follow the same rule.
	/// </summary>
	public bool NewSticker{
		get {
			if(recordShopItem!=null)
				return recordShopItem.NewSticker;
				
			return newsticker;
		}
		set {
			newsticker = value;
		}
	}

	public bool EventSticker{
		get {
			if(recordShopItem!=null)
				return recordShopItem.EventSticker;
		
			return eventsticker;
		}
		set {
			eventsticker = value;
		}
	}

	public string SpriteName{
		get {
			if(recordShopItem!=null)
				return recordShopItem.SpriteName;

			return spritename;
		}
		set {
			spritename = value;
		}
	}
	
	public int SalePrice{
		get {
			if(recordShopItem!=null)
				return (int)recordShopItem.SalePrice;
		
			return salePrice;
		}
		set {
			salePrice = value;
		}
	}

	public bool NewRelease{
		get {
			if(recordShopItem!=null)
				return recordShopItem.NewRelease;

			return newRelease;
		}
		set {
			newRelease = value;
		}
	}

	/// <summary>
	/// Read-only from the record; without one it returns 0, as ClassMaxNum does.
	/// </summary>
	public int ClassNum {
		get {
			if( recordShopItem!=null )
				return (int)recordShopItem.ClassNum;

			return 0;
		}
	}

	public int ClassMaxNum {
		get {
			if( recordShopItem!=null )
				return (int)recordShopItem.ClassMaxNum;

			return 0;
		}
	}

	/// <summary>
	/// Without a record this returns eType.Max, and EssenceType below returns eMaterialType.none.
	/// </summary>
	public Hero_Formula_Info.eType HeroType {
		get {
			if( recordShopItem!=null )
				return (Hero_Formula_Info.eType)recordShopItem.HeroType;

			return Hero_Formula_Info.eType.Max;
		}
	}

	public Record_HeroEssenceStampPriceInfo.eMaterialType EssenceType {
		get {
			if( recordShopItem!=null )
				return (Record_HeroEssenceStampPriceInfo.eMaterialType)recordShopItem.EssenceType;

			return Record_HeroEssenceStampPriceInfo.eMaterialType.none;
		}
	}

	/// <summary>
	/// Sold-out state, like RemainCount and Sprite, is held only locally and never read from the
	/// record.
	/// </summary>
	public bool SoldOut {
		get {
			return bIsSoldout;
		}
		set {
			bIsSoldout = value;
		}
	}

	// 보급 상점에 남아있는 판매 개수
	public int RemainCount {
		get {
			return remainCount;
		}
		set {
			remainCount = value;
		}
	}
}
