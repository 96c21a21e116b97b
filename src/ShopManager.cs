/*
 * Holds the in-game store's state: it builds the item lists the store tabs show and runs purchases
 * as coroutines against the game, shop and cash web services, writing the balances the server
 * returns into Player_Info. Lists come from local Table_Shop_Info records or from server shop
 * tables, and the hero gacha and function builders join local records with the Function cash rows,
 * so Coroutine_CreatePremiumInfoList must run before them. Most purchase coroutines clear a result
 * flag, send an encrypted request and stop after the error handler on a non-zero o_result.
 * Otherwise they update state and set the flag. Google Play purchases run insert, store purchase,
 * server verification, consume and summary re-read in that order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

public class ShopManager
{
	/// <summary>
	/// Backing field for the lazily created shared instance. The constructor writes it, so
	/// whichever ShopManager was constructed last is the one that instance returns.
	/// </summary>
	private static ShopManager _instance = null;
	public static ShopManager instance
	{
		get
		{
			// The result of the new expression is not stored here because the constructor assigns
			// _instance itself. Discarding it still leaves the field set before the return below.
			if( _instance == null ) new ShopManager();
			return _instance;
		}
	}

	public ShopManager()
	{
		_instance = this;	
	}


	/// <summary>
	/// Read and written only through IsShowPremiumTab. Initialize resets it to true.
	/// </summary>
	private bool isShowPremiumTab;
	/// <summary>
	/// These are the result flags of the purchase coroutines. Each is cleared when its coroutine
	/// starts and set only after the server answered with o_result 0 and local state was updated,
	/// so a caller that waits for the coroutine reads false after any failure. buyEquipItemOK
	/// serves both equipment draws, buyRuneOK both rune draws, buyHeroOK all three hero draws, and
	/// buyDimensionOK the shard and enchant-stone purchases.
	/// </summary>
	private bool buyEquipItemOK;	
	private bool buyRuneOK;
	private bool buyHeroOK;
	/// <summary>
	/// buyFuntionOK is shared by the period-buff purchase, the level-extension reset, the stamp
	/// purchase and the mailbox purchase. readFuntionOK is set by Coroutine_ReadFuntion_Period once
	/// the buff list is rebuilt, which happens before its daily reward claims run.
	/// </summary>
	private bool buyFuntionOK;
	private bool readFuntionOK;
	private bool buyDimensionOK;
	/// <summary>
	/// Guards the start of a Google Play purchase. Buy_Google refuses to begin while it is true,
	/// Coroutine_BuyGem_Google sets it on entry and clears it on failure or after handing off to
	/// the store, and Initialize clears it.
	/// </summary>
	private bool buyCashItem = false;
	
	/// <summary>
	/// Purchase counts parsed from the billing summary for shop types of the form name_number. They
	/// are matched against m_PremiumInfoList by shop_type and shop_no, and Is_OnceBuyPremiumItem
	/// only looks at whether this list is empty.
	/// </summary>
	List<PremiumPurchaseInfo> m_premium_purchase = new List<PremiumPurchaseInfo>();

	/// <summary>
	/// These getters return the manager's own List instances, not copies. Anything a panel adds or
	/// removes changes what the manager holds until the next builder clears that list.
	/// </summary>
	public List<ShopItemInfo> HeroGachaInfoList { get { return m_HeroGachaInfoList; } }
	public List<ShopItemInfo> RuneGachaInfoList { get { return m_RuneGachaInfoList; } }
	public List<ShopItemInfo> FunctionItemInfoList { get { return m_FunctionItemInfoList; } }
	public List<ShopItemInfo> GoldInfoList { get { return m_GoldInfoList; } }
	public List<ShopItemInfo> GemInfoList { get { return m_GemInfoList; } }
	public List<ShopItemInfo> FreeGemInfoList { get { return m_FreeGemInfoList; } }
	public List<PackageItemInfo> PremiumInfoList { get { return m_PremiumInfoList; } }
	public List<PackageItemInfo> EtcCashItemInfoList { get { return m_EtcCashItemInfoList; } }
	public List<PackageItemInfo> BlessInfoList { get { return m_BlessInfoList; } }
	public List<ShopItemInfo> LuckyBoxInfoList { get { return m_LuckyBoxInfoList; } }
	public List<PackageItemInfo> FridayInfoList { get { return m_FridayInfoList; } } // 프라이데이
	public List<Store_SoulStoneHeroList> StoreSoulStoneHeroList { get { return m_StoreSoulStoneHeroList; } } //영안석 상점
	public List<ShopItemInfo> MileageItemInfoList { get { return m_MileageItemInfoList; } } //마일리지 상점	
	public List<ShopItemInfo> EventStoreList { get { return m_EventStoreInfoList; } } //이벤트 상점	
	public List<ShopItemInfo> EquipItemList { get { return m_EquipItemInfoList; } } //장비 상점
	public List<ShopItemInfo> DimensionShopList { get { return m_DimensionShopList; } }	//차원 상점
	/// <summary>
	/// Server time at which the soul-stone hero list goes stale. Starting at DateTime.MinValue
	/// makes NeedRefreshSoulStone true until Coroutine_CreateSoulStoneHeroList has succeeded once.
	/// </summary>
	private DateTime soulStone_expire_time		= DateTime.MinValue;
	public bool IsShowPremiumTab					{ get { return isShowPremiumTab; } set { isShowPremiumTab = value; } }
	public bool BuyEquipItemOK						{ get { return buyEquipItemOK; } }
	public bool BuyRuneOK							{ get { return buyRuneOK; } }
	public bool BuyHeroOK							{ get { return buyHeroOK; } }
	public bool BuyFuntionOK						{ get { return buyFuntionOK; } }
	public bool ReadFuntionOK						{ get { return readFuntionOK; } }
	public bool BuyDimensionOK { get { return buyDimensionOK; } }
	public MaterialItemInfo[] LastBuyDimensionList	{get; set;}	/// 개별로 장비아이템제조재료를 구매하기 때문에 0번째 공간에 넣어서 넘김
	public int LastEnchantStoneCount				{get; set;}	/// 인챈트 스톤을 개별로 구매하기 때문에 해당 개별 스톤 구매 갯수
	/// <summary>
	/// Filled by the rune and equipment purchase coroutines for the result screens, and reset to 0
	/// or null at the start of the coroutine that owns it, so a failure never leaves the previous
	/// purchase showing. LastBuyRuneIndex belongs to Coroutine_BuyRune and LastBuyRuneList to
	/// Coroutine_BuyRune10. LastBuyEquipNo and LastBuyEquipNoList belong to the single and ten-item
	/// equipment draws.
	/// </summary>
	public int LastBuyRuneIndex						{ get; set; }
	public RuneInfo[] LastBuyRuneList				{ get; set; }
	public long LastBuyEquipNo						{ get; set; }
	public EquipItemInfo[] LastBuyEquipNoList		{ get; set; }
	public List<PremiumPurchaseInfo> Premium_purchase { get { return m_premium_purchase; } }
	public bool NeedRefreshSoulStone 
	{
		get
		{
			// The difference is in ticks (100 ns units), not seconds, but only its sign is used. A
			// zero or negative value means the expiry has been reached. Example: an expiry set 30
			// seconds ahead gives a positive difference and false until the 30 seconds pass, then
			// true.
			double _nSec = (double)(soulStone_expire_time.Ticks - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks);
			if(_nSec <= 0) //시간 지났으면
				return true;
			return false;
		}
	}
	private List<ShopItemInfo> m_HeroGachaInfoList			= new List<ShopItemInfo>();
	private List<ShopItemInfo> m_RuneGachaInfoList			= new List<ShopItemInfo>();
	private List<ShopItemInfo> m_FunctionItemInfoList		= new List<ShopItemInfo>();
	private List<ShopItemInfo> m_GoldInfoList				= new List<ShopItemInfo>();
	private List<ShopItemInfo> m_GemInfoList				= new List<ShopItemInfo>();
	private List<ShopItemInfo> m_FreeGemInfoList			= new List<ShopItemInfo>();
	private List<PackageItemInfo> m_PremiumInfoList			= new List<PackageItemInfo>();
	private List<PackageItemInfo> m_EtcCashItemInfoList		= new List<PackageItemInfo>();	
	private List<PackageItemInfo> m_BlessInfoList			= new List<PackageItemInfo>();
	private List<ShopItemInfo> m_LuckyBoxInfoList			= new List<ShopItemInfo>();
	private List<PackageItemInfo> m_FridayInfoList			= new List<PackageItemInfo>(); // 프라이데이
	private List<Store_SoulStoneHeroList> m_StoreSoulStoneHeroList = new List<Store_SoulStoneHeroList>(); // 영안석
	
	private List<ShopItemInfo> m_MileageItemInfoList		= new List<ShopItemInfo>(); //마일리지 상점
	private List<ShopItemInfo> m_EventStoreInfoList			= new List<ShopItemInfo>(); //이벤트 상점
	private List<ShopItemInfo> m_EquipItemInfoList			= new List<ShopItemInfo>(); //장비 상점
	private List<ShopItemInfo> m_DimensionShopList			= new List<ShopItemInfo>();	//차원 상점
	
	/// <summary>
	/// Resets lists and flags for a fresh session. It clears list contents instead of replacing the
	/// lists, so references already handed out by the getters see the empty state. It is also the
	/// only place m_LuckyBoxInfoList is cleared, because Coroutine_CreateFunctionItemInfoList only
	/// appends to it. Always returns true.
	/// </summary>
	public bool Initialize()
	{
		m_BlessInfoList.Clear();
		m_PremiumInfoList.Clear();
		m_HeroGachaInfoList.Clear();
		m_RuneGachaInfoList.Clear();
		m_FunctionItemInfoList.Clear();
		m_GoldInfoList.Clear();
		m_GemInfoList.Clear();
		m_FreeGemInfoList.Clear();
		m_premium_purchase.Clear();
		m_EtcCashItemInfoList.Clear();
		m_LuckyBoxInfoList.Clear();
		m_FridayInfoList.Clear();
		m_StoreSoulStoneHeroList.Clear();
		m_MileageItemInfoList.Clear();
		m_EquipItemInfoList.Clear();
		isShowPremiumTab = true;
		buyCashItem = false;
		return true;
	}


	public void Release()
	{

	}
	
	/// <summary>
	/// Converts a gold price into gems at 2000 gold per gem and rounds up, so any remainder costs a
	/// whole gem. Example: 4500 gold gives 4500 / 2000 = 2.25, which rounds to 3. 4000 gives
	/// exactly 2, and 0 gives 0.
	/// </summary>
	public int ClacGoldToGemCost(int i_goldPrice)
	{
		int cost = (int)System.Math.Ceiling((double)i_goldPrice / 2000);
		return cost;
	}

	/// <summary>
	/// Linear search of m_PremiumInfoList for the first entry with the given package_index. It
	/// returns null when nothing matches, including when the premium list has not been loaded yet.
	/// </summary>
	private PackageItemInfo FindPackageItemInfo(int i_package_index)
	{
		foreach(PackageItemInfo info in m_PremiumInfoList)
		{
			if(i_package_index == info.package_index)
				return info;						
		}
		return null;
	}

	/// <summary>
	/// Reads the cash-shop tables from the server one after another and converts each CashShopInfo
	/// row into a PackageItemInfo. Premium, Package1, Package2, Hero, Guild, Equipment and
	/// Equipment2 feed m_PremiumInfoList, and Bless and Bless2 feed m_BlessInfoList. Function feeds
	/// m_EtcCashItemInfoList and DayOfWeek1 feeds m_FridayInfoList. The first failing table shows a
	/// notice and ends the coroutine, so later tables stay unread and the lists keep only what was
	/// read before the failure.
	/// </summary>
	public IEnumerator Coroutine_CreatePremiumInfoList() {

		// The four target lists are cleared up front, so calling this again rebuilds them instead
		// of appending duplicates.
		m_PremiumInfoList.Clear();
		m_BlessInfoList.Clear();
		m_EtcCashItemInfoList.Clear();
		m_FridayInfoList.Clear();

		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

		IAsyncResult arAsyncResult = webFacade.Service.BeginReadCashShopTable("Premium", null, null);
		// The wait sits outside the try block because C# does not allow yield return inside a try
		// that has a catch clause. Only the End call and the row conversion are guarded. The same
		// layout repeats for every table below.
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			// An exception from the End call or from the conversion is caught, logged and shown as
			// a notice. The catch then ends the whole coroutine with yield break, which C# does
			// allow inside a catch.
			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			// Each field is copied by hand. purchase_cnt is not touched here;
			// Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R fills it later.
			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_PremiumInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		// Package1 rows are appended to the same list after the Premium rows. The order of
		// m_PremiumInfoList therefore follows the order of the table reads: Premium, Package1,
		// Package2, Hero, Guild, Equipment, then Equipment2.
		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Package1", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_PremiumInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Package2", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_PremiumInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Hero", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_PremiumInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Guild", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_PremiumInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Equipment", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_PremiumInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}


		// Bless rows go to their own list in server order. Bless2 rows are placed in front of them
		// next.
		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Bless", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("Bless shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_BlessInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Bless2", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				
				DebugEditor.Log(string.Format("Bless2 shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				// Each Bless2 row is inserted at the front, so Bless2 rows end up ahead of the
				// Bless rows and in reverse order. Example: Bless gives A, B and Bless2 gives X,
				// Y. After X the list is X, A, B; after Y it is Y, X, A, B. The summary reader
				// writes the Bless2 purchase count into slot 0.
				m_BlessInfoList.Insert(0, itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Function", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				// Function rows are the cash source that the hero gacha and function list builders
				// join against local record items by shop_no. Those builders therefore see no cash
				// entries unless this table was read first.
				m_EtcCashItemInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		arAsyncResult = webFacade.Service.BeginReadCashShopTable("DayOfWeek1", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("Friday shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				// DayOfWeek1 rows fill the Friday list in server order. The summary reader
				// addresses them by a 1-based slot number taken from shop types such as
				// DayOfWeek1_1.
				m_FridayInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}
				
		// Equipment2 is the last table read and again appends to m_PremiumInfoList, after the
		// Equipment rows.
		arAsyncResult = webFacade.Service.BeginReadCashShopTable("Equipment2", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{			

			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			PackageItemInfo itemInfo = null;

			foreach(CashShopInfo info in shopInfoList) {
				itemInfo = new PackageItemInfo();
				itemInfo.shop_no = info.shop_no;
				itemInfo.shop_type = info.shop_type;
				itemInfo.cash_type = info.cash_type;
				itemInfo.item_type = info.item_type;
				itemInfo.product_id = info.product_id;
				itemInfo.price = info.price;
				itemInfo.quantity = info.quantity;
				itemInfo.package_index = info.package_index;
				itemInfo.title = info.title_key;
				itemInfo.desc = info.desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",info.shop_no, info.shop_type, info.product_id));
				m_PremiumInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "ReadCashShopTable Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}
	}

	/// <summary>
	/// Builds the hero gacha list from two sources. First come cash entries for items of local shop
	/// record 5 whose Index is 6 or 7 and that have a Function cash row with the same shop_no. Then
	/// every non-null item of local record 1 follows. The cash part is skipped when
	/// m_EtcCashItemInfoList is empty. The body has no yield return, so the whole build runs in the
	/// coroutine's first step.
	/// </summary>
	public IEnumerator Coroutine_CreateHeroGachaInfoList() {		
		m_HeroGachaInfoList.Clear();		
		Record_ShopInfo recordShopInfo = null;
		ShopItemInfo itemInfo;
		
		if(m_EtcCashItemInfoList.Count > 0)
		{
			recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 5); // 5번은 더미입니다.
			if(recordShopInfo != null)
			{
				// The outer loop runs over the cash rows and the inner loop over the record items.
				// Each match adds one entry, so the order of the cash rows decides the order of
				// the cash entries.
				for( int i = 0; i < m_EtcCashItemInfoList.Count; i++)
				{
					foreach( ShopItem info in recordShopInfo.ShopItemList)
					{
						if( info != null )
						{
							if( m_EtcCashItemInfoList[i].shop_no == (int)info.Index )
							{
								switch((int)info.Index)
								{
								case 6:
								case 7:
									// A cash entry takes product id, price and display price from
									// the server row and every other field from the local record
									// item. Price changes made on the server therefore show
									// without a local table change.
									itemInfo = new ShopItemInfo();
									itemInfo.recordShopItem = info;
									itemInfo.Index = (int)info.Index;
									itemInfo.shop_type = info.ShopType;
									itemInfo.CashType = info.CashType;
									itemInfo.StoreProductId = m_EtcCashItemInfoList[i].product_id;
									itemInfo.Quantity = (int)info.Quantity;
									itemInfo.Price = m_EtcCashItemInfoList[i].price;
									itemInfo.DisplayPrice = m_EtcCashItemInfoList[i].displayPrice;
									itemInfo.TitleKey = info.TitleKey;
									itemInfo.DescKey = info.DescKey;
									itemInfo.NewSticker = info.NewSticker;
									itemInfo.SpriteName = info.SpriteName;
									itemInfo.EventSticker = info.EventSticker;
									itemInfo.SalePrice = (int)info.SalePrice;
									itemInfo.NewRelease = info.NewRelease;
									
									m_HeroGachaInfoList.Add(itemInfo);									
									break;
								default:
									break;
								}								
							}
						}
					}
				}				
			}			
		}						


		// Record 1 items are appended after any cash entries, and only recordShopItem is assigned
		// for them. If record 1 is absent, the coroutine ends but keeps the cash entries already
		// added.
		recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 1);
		if(recordShopInfo == null)
		{
			yield break;
		}
				
		itemInfo = null;
		foreach( ShopItem info in recordShopInfo.ShopItemList )
		{
			if( info != null )
			{
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = info;
				m_HeroGachaInfoList.Add(itemInfo);
			}
		}
	}
	
	/// <summary>
	/// Copies each non-null item of local shop record 2 into the rune gacha list, assigning only
	/// recordShopItem. The list is cleared first, so a missing record leaves it empty.
	/// </summary>
	public IEnumerator Coroutine_CreateRuneGachaInfoList() {
		m_RuneGachaInfoList.Clear();
		Record_ShopInfo recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 2);
		if( recordShopInfo == null )
		{
			yield break;
		}
		
		ShopItemInfo itemInfo = null;		
		foreach( ShopItem info in recordShopInfo.ShopItemList )
		{
			if( info != null )
			{
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = info;
				m_RuneGachaInfoList.Add(itemInfo);
			}
		}
	}

	/// <summary>
	/// Same copy for local shop record 8 into the equipment list. A missing record leaves the list
	/// empty after the clear.
	/// </summary>
	public IEnumerator Coroutine_CreateEquipItemGachaInfoList() {
		m_EquipItemInfoList.Clear();
		Record_ShopInfo recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 8);
		if( recordShopInfo == null )
		{
			yield break;
		}
		
		ShopItemInfo itemInfo = null;		
		foreach( ShopItem info in recordShopInfo.ShopItemList )
		{			
			if( info != null )
			{
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = info;
				m_EquipItemInfoList.Add(itemInfo);
			}
		}
	}
	
	/// <summary>
	/// Builds the function item list and feeds m_LuckyBoxInfoList from the same join of Function
	/// cash rows with local record 5 items by shop_no. It then appends every non-null item of local
	/// record 3. Like the hero builder, it needs m_EtcCashItemInfoList filled first, and it has no
	/// yield return, so it completes in its first step.
	/// </summary>
	public IEnumerator Coroutine_CreateFunctionItemInfoList() {
		m_FunctionItemInfoList.Clear();				
		Record_ShopInfo recordShopInfo = null;				
		ShopItemInfo itemInfo;
		
		if(m_EtcCashItemInfoList.Count > 0)
		{
			recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 5); // 5번은 더미입니다.
			if(recordShopInfo != null)
			{
				for( int i = 0; i < m_EtcCashItemInfoList.Count; i++)
				{
					foreach( ShopItem info in recordShopInfo.ShopItemList)
					{
						if( info != null )
						{
							if( m_EtcCashItemInfoList[i].shop_no == (int)info.Index )
							{
								// Matched entries are filled exactly as in the hero gacha builder:
								// store id, price and display price come from the cash row, the
								// rest from the record item.
								itemInfo = new ShopItemInfo();
								itemInfo.recordShopItem = info;
								itemInfo.Index = (int)info.Index;
								itemInfo.shop_type = info.ShopType;
								itemInfo.CashType = info.CashType;
								itemInfo.StoreProductId = m_EtcCashItemInfoList[i].product_id;
								itemInfo.Quantity = (int)info.Quantity;
								itemInfo.Price = m_EtcCashItemInfoList[i].price;
								itemInfo.DisplayPrice = m_EtcCashItemInfoList[i].displayPrice;
								itemInfo.TitleKey = info.TitleKey;
								itemInfo.DescKey = info.DescKey;
								itemInfo.NewSticker = info.NewSticker;
								itemInfo.SpriteName = info.SpriteName;
								itemInfo.EventSticker = info.EventSticker;
								itemInfo.SalePrice = (int)info.SalePrice;
								itemInfo.NewRelease = info.NewRelease;
								
								// The matched Index decides where the entry goes. Indexes 1 and 2
								// are appended, 8 and 9 are put at the front, 3, 4, 5 and 10 go to
								// the lucky box list, and 6, 7 and any other index are dropped.
								// Example: cash rows in the order 1, 8, 2, 9 give 9, 8, 1, 2
								// before the record 3 items follow.
								switch(itemInfo.Index)
								{
								case 1:
								case 2:
									m_FunctionItemInfoList.Add(itemInfo);
									break;
								case 8:
									m_FunctionItemInfoList.Insert(0, itemInfo);
									break;
								case 9:
									m_FunctionItemInfoList.Insert(0, itemInfo);
									break;
								case 3:
								case 4:
								case 5:
								case 10: //파츠승급상자 3개 추가되면서 10번 추가
									m_LuckyBoxInfoList.Add(itemInfo);
									break;
								case 6:
								case 7:
								default:
									break;
								}
							}
						}
					}
				}
			}			
		}						
		
		// Record 3 items come after all cash entries and carry only recordShopItem. The OnOpen
		// helpers below search this combined list by Type.
		recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 3);
		if( recordShopInfo == null )
		{
			yield break;
		}
		
		foreach( ShopItem info in recordShopInfo.ShopItemList)
		{
			if( info != null )
			{
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = info;
				m_FunctionItemInfoList.Add(itemInfo);				
			}
		}
	}
	
	// 마일리지 상점
	public IEnumerator Coroutine_CreateMileageList() {
		
		// 현재는 리로드 사간 조정을 위해 request할때마다 서버에서 받아온다
		WebServiceFacade<Shop> webFacade	= new WebServiceFacade<Shop>();
		// The encryption header value from CryptoFacade is set on the service before the mail-shop
		// read, as the purchase calls do.
		webFacade.Service.EShdValue		= CryptoFacade._header;

		// Reads the Mileage mail-shop table on every call. No try/catch guards the End call, so an
		// exception there leaves the coroutine. A null reply keeps the previous list because the
		// list is cleared only after the null check.
		IAsyncResult arAsyncResult = webFacade.Service.BeginReadMailShopTable("Mileage", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		MailBoxShopInfo[] output = webFacade.Service.EndReadMailShopTable( arAsyncResult );
		if(output == null)
		{
			yield break;
		}
		
		m_MileageItemInfoList.Clear();
				
		ShopItemInfo itemInfo = null;
		for(int i = 0; i < output.Length; i++)
		{			
			itemInfo = new ShopItemInfo();	
			itemInfo.Index			= output[i].Index;
			// Every entry is priced in mileage, and DisplayPrice repeats Price.
			itemInfo.CashType		= ShopItem.eCashType.Mileage;
			itemInfo.Quantity		= output[i].Amount;
			itemInfo.Price			= output[i].Price;
			itemInfo.DisplayPrice	= output[i].Price;	
			itemInfo.TitleKey		= output[i].Title;
			itemInfo.DescKey		= output[i].Desc;	
			itemInfo.SpriteName		= output[i].SpriteName;
			m_MileageItemInfoList.Add(itemInfo);
		}
		
		
		yield break;
	}


	/// <summary>
	/// Starts the loader on the root runner and returns at once. The list is filled later, when the
	/// loader finishes, and an open store panel is then refreshed.
	/// </summary>
	public void SoulStoneHeroList()
	{
		RootScript.StartRootCoroutine(Coroutine_LoadSoulStoneHeroList());
	}
	private IEnumerator Coroutine_LoadSoulStoneHeroList()
	{
		// The UISyncLoadingLocker lives for the using block. It is disposed when the inner
		// coroutine has finished and control leaves the block, before the store panel refresh.
		using (new UISyncLoadingLocker())
		{
			yield return RootScript.StartRootCoroutine(Coroutine_CreateSoulStoneHeroList());
		}

		// Only an open store panel is refreshed. Contains is checked before Get.
		if(PanelRoot.Contains<UIPanel_Store>() == true)
		{
			PanelRoot.Get<UIPanel_Store>().Refresh_SoulStoneList();
		}
	}
	
	/// <summary>
	/// Reads the soul-stone hero groups from the game service into Store_SoulStoneHeroList entries,
	/// each with its hero entries (Index and Prob). It also sets the expiry used by
	/// NeedRefreshSoulStone. An exception in the End call or the conversion shows a notice, and the
	/// list keeps the groups added before it.
	/// </summary>
	public IEnumerator Coroutine_CreateSoulStoneHeroList() {
		//영안석 상점
		m_StoreSoulStoneHeroList.Clear();
		List<Store_SoulStoneHeroInfo> itemHeroList = new List<Store_SoulStoneHeroInfo>();
		itemHeroList.Clear();
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		
		IAsyncResult arAsyncResult = webFacade.Service.BeginReadTableSoulStoneHeroList(null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		
		try{
			HeroGroup[] heroGroupList = webFacade.Service.EndReadTableSoulStoneHeroList( arAsyncResult );
			
			Store_SoulStoneHeroList itemListInfo = null;
			Store_SoulStoneHeroInfo itemHeroList_item = null;
			foreach(HeroGroup info in heroGroupList) {
				itemListInfo = new Store_SoulStoneHeroList();
				itemListInfo.Step = info.Step;
				itemListInfo.SelectCount = info.SelectCount;
				itemListInfo.SoulStone = info.SoulStone;
				itemListInfo.ReTryGemStone = info.ReTryGemStone;
				itemListInfo.Class = info.Class;
				itemListInfo.TitleKey = info.TitleKey;
				itemListInfo.DescKey = info.DescKey;
				itemListInfo.SubDescKey = info.SubDescKey;
								
				// One scratch list is reused for all groups. It is cleared for each group and
				// copied out with ToArray, so every group gets its own array. A group without
				// heroes keeps storeSoulStoneHeroInfo at its default.
				itemHeroList.Clear();
				for (int i = 0; i < info.SoulStoneHeroInfo.Length; i++)
				{
					itemHeroList_item = new Store_SoulStoneHeroInfo();
					itemHeroList_item.Index = info.SoulStoneHeroInfo[i].Index;
					itemHeroList_item.Prob = info.SoulStoneHeroInfo[i].Prob;
					itemHeroList.Add(itemHeroList_item);
				}
				if(itemHeroList.Count > 0)
				{
					itemListInfo.storeSoulStoneHeroInfo = itemHeroList.ToArray();
				}
				m_StoreSoulStoneHeroList.Add(itemListInfo);
			}
			// The expiry is server now plus the first group's RemainSec plus one second. Example:
			// RemainSec 59 sets the expiry 60 seconds ahead. An empty reply makes heroGroupList[0]
			// throw, and the catch reports that as a read error.
			soulStone_expire_time = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds((double)(heroGroupList[0].RemainSec +1) );
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "read SoulStoneHeroList Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
		}
	}
	
	/// <summary>
	/// Gold bundles come from the server's Gold shop table, not from local records. Each one is
	/// priced in gems and has no store product id and no recordShopItem. On an error a notice is
	/// shown and the list keeps the rows converted before it.
	/// </summary>
	public IEnumerator Coroutine_CreateGoldInfoList() {
		m_GoldInfoList.Clear();
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

		IAsyncResult arAsyncResult = webFacade.Service.BeginReadShopTable("Gold", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{
			
			ShopInfo[] shopInfoList = webFacade.Service.EndReadShopTable( arAsyncResult );
			ShopItemInfo itemInfo = null;
		
			foreach(ShopInfo info in shopInfoList) {
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = null;
				itemInfo.Index = (int)info.Index;
				itemInfo.Type = ShopItem.eType.Gold;
				itemInfo.CashType = ShopItem.eCashType.Gem;
				itemInfo.StoreProductId = string.Empty;
				itemInfo.Quantity = info.Quantity;
				itemInfo.BonusQuantity = info.BonusQuantity;
				itemInfo.Price = info.Price;
				itemInfo.TitleKey = info.TitleKey;
				itemInfo.DescKey = info.DescKey;
				m_GoldInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "read goldshop Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
		}		
	}
	
	/// <summary>
	/// Gem bundles come from the Gem cash-shop table and carry the store product ids used for the
	/// platform purchase. On an error a notice is shown and the coroutine ends.
	/// </summary>
	public IEnumerator Coroutine_CreateGemInfoList() {
		m_GemInfoList.Clear();		
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

		IAsyncResult arAsyncResult = webFacade.Service.BeginReadCashShopTable("Gem", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		try{
			
			CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable( arAsyncResult );
			ShopItemInfo itemInfo = null;
			
			// 권한 문제로 인해 뒤에서 부터 목록 생성, 계류!
			for (int i = shopInfoList.Length - 1; 0 <= i; i--) // UNITY IOS 빌드시 i-- 대신 --i로 하면 shopInfoList[0] 데이터 누락 발생.
			{
				// The loop walks the reply from its last row to its first, so the list holds the
				// server rows in reverse. Example: rows a, b, c give c, b, a.
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = null;
				itemInfo.Index = (int)shopInfoList[i].shop_no;
				itemInfo.shop_type = shopInfoList[i].shop_type;
				itemInfo.Type = ShopItem.eType.Gold;
				itemInfo.CashType = ShopItem.eCashType.Gem;
				itemInfo.StoreProductId = shopInfoList[i].product_id;
				itemInfo.Quantity = shopInfoList[i].quantity;
				itemInfo.BonusQuantity = shopInfoList[i].bonus_quantity;
				itemInfo.Price = shopInfoList[i].price;
				itemInfo.TitleKey = shopInfoList[i].title_key;
				itemInfo.DescKey = shopInfoList[i].desc_key;
				DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ",shopInfoList[i].shop_no, shopInfoList[i].shop_type, shopInfoList[i].product_id));
				m_GemInfoList.Add(itemInfo);
			}
		}catch(Exception ex ) { 
			UnityEngine.Debug.Log( ex.Message ); 
			string szMsg = "read gemshop Error";
			UnityEngine.Debug.LogWarning( szMsg );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}
	}
	
	/// <summary>
	/// Copies each non-null item of local shop record 4 into the free gem list. A missing record
	/// leaves the list empty after the clear.
	/// </summary>
	public IEnumerator Coroutine_CreateFreeGemItemInfoList() {
		m_FreeGemInfoList.Clear();		
		Record_ShopInfo recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 4);
		if( recordShopInfo == null )
		{
			yield break;
		}
		
		ShopItemInfo itemInfo = null;
		foreach( ShopItem info in recordShopInfo.ShopItemList )
		{
			if( info != null )
			{
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = info;
				m_FreeGemInfoList.Add(itemInfo);
			}
		}
	}

	/// <summary>
	/// Same copy for local shop record 9 into the dimension shop list.
	/// </summary>
	public IEnumerator Coroutine_CreateDimensionInfoList() {
		m_DimensionShopList.Clear();
		Record_ShopInfo recordShopInfo = (Record_ShopInfo)GameDatabase.FindRecord("Table_Shop_Info", 9);
		if( recordShopInfo == null )
		{
			yield break;
		}
		
		ShopItemInfo itemInfo = null;
		foreach( ShopItem info in recordShopInfo.ShopItemList )
		{
			if( info != null )
			{
				itemInfo = new ShopItemInfo();
				itemInfo.recordShopItem = info;
				m_DimensionShopList.Add(itemInfo);
			}
		}
	}
	public void InsertGoldInfoList(ShopItemInfo i_goldInfo)
	{
		ShopItemInfo info = new ShopItemInfo();
		m_GoldInfoList.Add(info);
	}
	
	public void InsertGemInfoList(ShopItemInfo i_goldInfo)
	{
		ShopItemInfo info = new ShopItemInfo();
		m_GemInfoList.Add(info);
	}

	// 이벤트 상점
	public IEnumerator Coroutine_CreateEventShopInfoList() {
		// Reads the Period mail-shop table for the event store. A null reply keeps the previous
		// list. Otherwise the list is rebuilt, and EventStoreCashType maps each row's currency
		// from its string name.
		WebServiceFacade<Shop> webFacade	= new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		IAsyncResult arAsyncResult = webFacade.Service.BeginReadMailShopTable("Period", null, null);
		yield return RootScript.WaitWebService( arAsyncResult );
		MailBoxShopInfo[] output = webFacade.Service.EndReadMailShopTable( arAsyncResult );
		if(output == null)
		{
			yield break;
		}
		
		m_EventStoreInfoList.Clear();
		
		ShopItemInfo itemInfo = null;
		for(int i = 0; i < output.Length; i++)
		{
			if (output != null)
			{
				itemInfo = new ShopItemInfo();
				itemInfo.Index			= output[i].Index;
				itemInfo.CashType		= EventStoreCashType(output[i].CashType);
				itemInfo.Quantity		= output[i].Amount;
				itemInfo.Price			= output[i].Price;
				itemInfo.DisplayPrice	= output[i].Price;	
				itemInfo.TitleKey		= output[i].Title;
				itemInfo.DescKey		= output[i].Desc;			
				itemInfo.SpriteName		= output[i].SpriteName;			
				m_EventStoreInfoList.Add(itemInfo);
			}
		}		
		
		yield break;
	}

	/// <summary>
	/// Maps a currency name from the event table to eCashType using the static string.Equals, which
	/// compares ordinally and case-sensitively. RandEvol maps to RandEvolutionTicket. Null,
	/// different casing or any unlisted name gives None.
	/// </summary>
	public ShopItem.eCashType EventStoreCashType(string strType)
	{
		if(string.Equals(strType, "Gem"))
			return ShopItem.eCashType.Gem;
		if(string.Equals(strType, "Gold"))
			return ShopItem.eCashType.Gold;
		if(string.Equals(strType, "HonorPt"))
			return ShopItem.eCashType.HonorPt;
		if(string.Equals(strType, "Karma"))
			return ShopItem.eCashType.Karma;
		if(string.Equals(strType, "Mileage"))
			return ShopItem.eCashType.Mileage;
		if(string.Equals(strType, "SoulStone"))
			return ShopItem.eCashType.SoulStone;
		if(string.Equals(strType, "Stamina"))
			return ShopItem.eCashType.Stamina;
		if(string.Equals(strType, "RandEvol"))
			return ShopItem.eCashType.RandEvolutionTicket;
		return ShopItem.eCashType.None;
	}
	
	/// <summary>
	/// Fetches the event store period state and writes it into Player_Info: the open flag, the
	/// expiry (server time plus remain_sec) and the purchase limit per product. The web call is
	/// made directly, without a Begin call and WaitWebService.
	/// </summary>
	public IEnumerator Coroutine_EventStore_Period() {
		
		WebServiceFacade<Game> webFacade	= new WebServiceFacade<Game>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		o_ReadEventPeriodShop output = webFacade.Service.ReadEventPeriodShop();
		if(output == null)
		{
			yield break;
		}
		
		Player_Info.instance.EventStoreOpen = output.is_active;
		Player_Info.instance.Event_Expire_Time = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds((double)output.remain_sec);
		Player_Info.instance.EventStoreMaxCount = output.max_purchase_count_of_product;
		
		if(output.is_active == true)
		{
			// A different event number means a new event, so the SoldOut flags and RemainCount
			// values on the event store entries are reset. The new number is stored only
			// afterwards, so this comparison must stay ahead of that assignment.
			if(Player_Info.instance.EventStoreCurrentEventNo != output.evnet_no)
			{
				for(int i = 0; i < EventStoreList.Count; i++)
				{	
					EventStoreList[i].SoldOut = false;
					EventStoreList[i].RemainCount = 0;
				}
			}			
			Player_Info.instance.EventStoreCurrentEventNo = output.evnet_no;
		}
		
		yield break;
	}
	
	/// <summary>
	/// Buys a single hero for the given shop index. i_gem only decides whether the period buffs are
	/// re-read afterwards. On a non-zero o_result, touch input is re-enabled, the reply goes to
	/// HandleLogicErrorWebService and buyHeroOK stays false.
	/// </summary>
	public IEnumerator Coroutine_BuyHero_1(int i_ShopIndex, bool i_gem) {
		buyHeroOK = false;

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		// EncryptCallServiceEx receives the procedure id, the Begin and End methods and the input
		// object. It returns a coroutine that is waited on below, and its Value then holds the
		// typed reply.
		CoroutineExention.Coroutine<o_character_create_buy> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_character_create_buy, i_character_create_buy_v21, Game >( webFacade, webFacade.Service.P_CHARACTER_CREATE_BUY, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, 
				new i_character_create_buy_v21(){
					i_user_no = Player_Info.instance.User_no,
					i_shop_info_index = i_ShopIndex				
				} ); 
		
		yield return arEncrypt.coroutine;
		o_character_create_buy output = arEncrypt.Value;
		if( output.o_result != 0 ){ Player_Info.instance.useTouch(true); int result = output.o_result; yield return RootScript.HandleLogicErrorWebService( output ); yield break;	}
		
		// Balances are overwritten with the server's current values instead of being adjusted
		// locally, so the client matches the server after the purchase.
		Player_Info.instance.Gold = output.o_cur_money;
		Player_Info.instance.Gem = (uint)output.o_cur_gem;
		Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
		
		// The illustration update runs only when the returned char_index exists in the local hero
		// table.
		Record_Hero_Info record = GameDatabase.FindRecord("Table_Hero_Info", output.o_char_index) as Record_Hero_Info;
		if(record != null)
		{
			yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(new int[] { output.o_char_index }));
		}
		
		if(i_gem)
		{
			yield return RootScript.StartRootCoroutine(Coroutine_ReadFuntion_Period());				
		}
				
		// The new hero is described at level 1 with the char_no and char_index the server
		// assigned. CreateHeroInfo turns the description into a HeroInfo, and a null result ends
		// the coroutine with buyHeroOK still false.
		CreateHeroDesc desc = new CreateHeroDesc();
		desc.Clear();
		desc.char_no = output.o_char_no;
		desc.char_index = output.o_char_index;
		desc.char_level = 1;
		
		HeroInfo newHero = Player_Info.instance.CreateHeroInfo( desc );
		if(newHero == null)
		{
			yield break;
		}
		
		// Marks the hero as new and copies the event skill, the level-extension status and the
		// CharacterStatusUp shop buff onto it. CreateFormula is called only after these fields are
		// set.
		newHero.new_hero = true;
		newHero.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
		newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
		newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
		newHero.CreateFormula();
		
		// BuyHero_Info is reset and refilled with this one hero, which is what the result screen
		// reads.
		BuyHero_Info.instance.Reset();
		BuyHero_Info.instance.BuyCount = 1;
		BuyHero_Info.instance.InsertBuyHeroList(newHero.char_no, newHero);
		
		buyHeroOK = true;
	}
	
	/// <summary>
	/// Buys a multi-hero draw and registers each returned hero whose char_index exists in the local
	/// hero table. BuyCount is the length of the returned list, which includes entries without a
	/// local record. After the loop it updates illustrations once, flushes quest progress and
	/// re-reads period buffs, in that order, before setting buyHeroOK.
	/// </summary>
	public IEnumerator Coroutine_BuyHero_11(int i_ShopIndex) {
		buyHeroOK = false;
		
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_character_create_buy_10_v18> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_character_create_buy_10_v18, i_character_create_buy_10_v21, Game >( webFacade, webFacade.Service.P_CHARACTER_CREATE_BUY_10, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, 
				new i_character_create_buy_10_v21(){
					i_user_no = Player_Info.instance.User_no,
					i_shop_info_index = i_ShopIndex				
				} ); 
		
		yield return arEncrypt.coroutine;
		o_character_create_buy_10_v18 output = arEncrypt.Value;
		if( output.o_result != 0 ){ Player_Info.instance.useTouch(true); Debug.Log("error " + output.o_result); int result = output.o_result; yield return RootScript.HandleLogicErrorWebService( output ); yield break; }
		
		Player_Info.instance.Gold = output.o_cur_money;
		Player_Info.instance.Gem = (uint)output.o_cur_gem;
		
		BuyHero_Info.instance.Reset();
		BuyHero_Info.instance.IsBuyGold = false;
		BuyHero_Info.instance.BuyCount = output.o_char_info.Length;
		
		CreateHeroDesc desc = new CreateHeroDesc();	
		
		// Collects each char_index once, so the illustration update gets no duplicates. Example:
		// returned indexes 101, 205, 101 give the list 101, 205.
		List<int> heroIndexList = new List<int>();
		heroIndexList.Clear();
		
		foreach( var info in output.o_char_info )
		{
			Record_Hero_Info record = GameDatabase.FindRecord("Table_Hero_Info", info.char_index) as Record_Hero_Info;
			if(record != null)
			{
				if(heroIndexList.Contains(info.char_index) == false)
				{
					heroIndexList.Add(info.char_index);
				}				
				
				// One description object is reused for every hero. Clear runs before each hero so
				// no field of the previous hero carries over.
				desc.Clear();
				desc.char_no = info.char_no;
				desc.char_index = info.char_index;
				desc.char_level = 1;
				
				HeroInfo newHero = Player_Info.instance.CreateHeroInfo( desc );
				if(newHero != null)
				{
					BuyHero_Info.instance.InsertBuyHeroList(info.char_no, newHero);					
				}
				
				newHero.new_hero = true;
				newHero.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
				newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
				newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
				newHero.CreateFormula();
			}
		}
		
		yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));
		yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		yield return RootScript.StartRootCoroutine(Coroutine_ReadFuntion_Period());
		
		buyHeroOK = true;
	}
	
	
	//우편으로 무료 뽑기권으로 뽑은 결과.
	public IEnumerator Coroutine_BuyHero_FreeChance(string st_type)
	{
		// Draws a hero with the free chance named by st_type. For F1 and F2, the next free time
		// (server now plus o_remain_sec, stored as ticks) and the day's count are written on
		// failure as well as on success, so the timers follow the server even when the draw is
		// refused. Other types update neither value.
		buyHeroOK = false;

		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_character_create_free_c> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_character_create_free_c, i_character_create_free_c, Shop >( webFacade, webFacade.Service.P_CHARACTER_CREATE_FREE_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_character_create_free_c(){
					i_user_no = Player_Info.instance.User_no,
					i_reward_type = st_type			
				} ); 
		
		yield return arEncrypt.coroutine;
		o_character_create_free_c output = arEncrypt.Value;
		if( output.o_result != 0 ){ Player_Info.instance.useTouch(true); int result = output.o_result; 
			if(st_type == "F1")
			{
				// Example: o_remain_sec of 3600 stores the ticks of the server time one hour
				// ahead.
				Player_Info.instance.HeroGacha_GemFreeChanceTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds((double)output.o_remain_sec).Ticks;
				Player_Info.instance.FreeChanceGachaGemCount = output.o_cur_count_day;
			}
			else if(st_type == "F2")
			{
				Player_Info.instance.HeroGacha_GoldFreeChanceTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds((double)output.o_remain_sec).Ticks;
				Player_Info.instance.FreeChanceGachaGoldCount = output.o_cur_count_day;
			}
			yield return RootScript.HandleLogicErrorWebService( output ); yield break; 		
		}
		if(st_type == "F1")
		{
			Player_Info.instance.HeroGacha_GemFreeChanceTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds((double)output.o_remain_sec).Ticks;
			Player_Info.instance.FreeChanceGachaGemCount = output.o_cur_count_day;
		}
		else if(st_type == "F2")
		{
			Player_Info.instance.HeroGacha_GoldFreeChanceTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds((double)output.o_remain_sec).Ticks;
			Player_Info.instance.FreeChanceGachaGoldCount = output.o_cur_count_day;
		}
		
		Record_Hero_Info record = GameDatabase.FindRecord("Table_Hero_Info", output.o_char_index) as Record_Hero_Info;
		if(record != null)
		{
			yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(new int[] { output.o_char_index }));
		}
		
		CreateHeroDesc desc = new CreateHeroDesc();
		desc.Clear();
		desc.char_no = output.o_char_no;
		desc.char_index = output.o_char_index;
		desc.char_level = 1;
		
		HeroInfo newHero = Player_Info.instance.CreateHeroInfo( desc );
		if(newHero == null)
		{
			yield break;
		}
		
		newHero.new_hero = true;
		newHero.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
		newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
		newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
		
		BuyHero_Info.instance.Reset();
		BuyHero_Info.instance.BuyCount = 1;
		BuyHero_Info.instance.InsertBuyHeroList(newHero.char_no, newHero);

		buyHeroOK = true;
	}
	
	/// <summary>
	/// Buys stamina with the given function index. Result 220411001 ends the coroutine without
	/// calling the error handler, and any other non-zero result goes to the handler. On success,
	/// friendship points, gems and the mission play coin's server state (current coins and passed
	/// seconds) are taken from the reply.
	/// </summary>
	public IEnumerator Coroutine_BuyStamina(int i_ShopIndex) {
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_game_record_playcoin_max_u_v19> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_game_record_playcoin_max_u_v19, i_game_record_playcoin_max_u, Shop >( webFacade, webFacade.Service.P_GAME_RECORD_PLAYCOIN_MAX_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_game_record_playcoin_max_u() {
					i_user_no = Player_Info.instance.User_no,
					i_function_index = i_ShopIndex				
				} );
		
		yield return arEncrypt.coroutine;
		o_game_record_playcoin_max_u_v19 output = arEncrypt.Value;
		if( output.o_result != 0 )	{ 
			Player_Info.instance.useTouch(true); int result = output.o_result; 
			if(result == 220411001)
			{
			}
			else
			{
				yield return RootScript.HandleLogicErrorWebService( output ); 
			}

			yield break;	
		}

		Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
		Player_Info.instance.Gem = (uint)output.o_cur_gem_stone;
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_play_coin, output.o_passed_sec);
	}
	
	/// <summary>
	/// Buys a hero slot. Result 220401001 ends the coroutine without the error handler. On success,
	/// the gem count and HeroSlotCount come from the reply.
	/// </summary>
	public IEnumerator Coroutine_BuyHeroSlot() {
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_game_record_maxchar_slot_u> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_game_record_maxchar_slot_u, i_game_record_maxchar_slot_u, Shop >( webFacade, webFacade.Service.P_GAME_RECORD_MAXCHAR_SLOT_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_game_record_maxchar_slot_u() {
					i_user_no = Player_Info.instance.User_no				
				} ); 
		
		yield return arEncrypt.coroutine;
		o_game_record_maxchar_slot_u output = arEncrypt.Value;
		if( output.o_result != 0 ){
			Player_Info.instance.useTouch(true); int result = output.o_result; 
			if(result == 220401001)
			{
				
			}
			else
			{
				yield return RootScript.HandleLogicErrorWebService( output ); 
			}
			
			yield break;	
		}
		
		Player_Info.instance.Gem = (uint)output.o_cur_gem_stone;
		Player_Info.instance.HeroSlotCount = output.o_cur_max_char_slot;
	}

	/// <summary>
	/// Buys an equipment bag extension. A non-zero result goes to the error handler with touch
	/// re-enabled and ends the coroutine. On success, gems and EquipItemSlotCount come from the
	/// reply.
	/// </summary>
	public IEnumerator Coroutine_BuyEquipItemSlot() {
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_character_item_bag_u> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_character_item_bag_u, i_character_item_bag_u, Game >( webFacade, webFacade.Service.P_CHARACTER_ITEM_BAG_U, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, 
				new i_character_item_bag_u() {
					i_user_no = Player_Info.instance.User_no				
				} ); 
		
		yield return arEncrypt.coroutine;
		o_character_item_bag_u output = arEncrypt.Value;
		if( output.o_result != 0 ){ 
			Player_Info.instance.useTouch(true); int result = output.o_result; 
			if(result != 0)
			{
				yield return RootScript.HandleLogicErrorWebService(output); 
				yield break;	
			}
		}
		
		Player_Info.instance.Gem = (uint)output.o_gemstone;
		Player_Info.instance.EquipItemSlotCount = output.o_max_item_slot;
	}
	
	/// <summary>
	/// Re-reads the player's active period buffs from the server and rebuilds the shop buff list in
	/// Buff_UI_Mgr. Several purchase coroutines call it after a success. Result 220571001 ends
	/// quietly, and other errors go to the handler. Unlike the purchase calls, a failure here does
	/// not re-enable touch input.
	/// </summary>
	public IEnumerator Coroutine_ReadFuntion_Period() {
		readFuntionOK = false;
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_member_buff_r> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_member_buff_r, i_member_buff_r, Shop >( webFacade, webFacade.Service.P_MEMBER_BUFF_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_member_buff_r(){
					i_user_no = Player_Info.instance.User_no				
				} ); 
		
		yield return arEncrypt.coroutine;
		o_member_buff_r output = arEncrypt.Value;
		if( output.o_result != 0 ){
			int result = output.o_result;
			if(result == 220571001)
			{
				
			}
			else
			{
				yield return RootScript.HandleLogicErrorWebService( output ); 
			}
			
			yield break;	
		}
		// The old shop buffs are cleared only after a successful read, so a failed read leaves the
		// previous list in place.
		Player_Info.instance.Buff_UI_Mgr.ClearShopBuffInfo();
		
		
		List<DailyGoods_Checker> daily_goods_list = new List<DailyGoods_Checker>();
		
		// For each buff, the type, value and expiry are filled in, and the switch then sets title,
		// description and sprite per type. A type the switch does not name is still inserted, just
		// without these texts.
		foreach(var member_buff in output.o_member_buff){
			BuffInfo buffinfo = new BuffInfo();
			buffinfo.bEvent = false;
			buffinfo.buff_type = (BuffInfo.FunctionType)member_buff.buff_type;
			buffinfo.buff_value_1 = member_buff.buff_value;
			// The expiry is based on the device clock through DateTime.Now, not on the server time
			// used elsewhere in this class.
			buffinfo.expire_time = DateTime.Now.AddSeconds(member_buff.remain_sec);
			
			switch(buffinfo.buff_type)
			{
			case BuffInfo.FunctionType.TopHeroBuyDiscount1Peice:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero1"), buffinfo.buff_value_1);
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero1.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_hero1";
				break;
			case BuffInfo.FunctionType.TopHeroBuyDiscount11Peice:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero11"), buffinfo.buff_value_1);
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero11.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_hero3";
				break;
			case BuffInfo.FunctionType.TopHeroBuyDiscount1Peice_2:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero2"), buffinfo.buff_value_1);
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero2.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_hero1";
				break;
			case BuffInfo.FunctionType.TopHeroBuyDiscount11Peice_2:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero2_11"), buffinfo.buff_value_1);
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero2_11.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_hero3";
				break;
				
			case BuffInfo.FunctionType.StaminaPotion:
				buffinfo.title = LocaleString.Find("Shop.Function.Buff.Stamina_Max");
				buffinfo.desc = LocaleString.Find("Shop.Function.Buff.Stamina_Max.Msg");
				buffinfo.sprite = "icon_buff_s";
				break;
			case BuffInfo.FunctionType.ExpPotion:
				buffinfo.title = LocaleString.Find("Shop.Function.Buff.ExpPotion");
				{
					// This uses integer division. A buff_value_1 of 50 gives 0 + 1 = 1, 150 gives
					// 1 + 1 = 2, and 250 gives 3.
					int value = (buffinfo.buff_value_1 / 100) + 1;
					buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.ExpPotion.Msg"), value);
				}
				buffinfo.sprite = "icon_buff_exp";
				buffinfo.buff_value_2 = 6001;
				break;
			case BuffInfo.FunctionType.GoldPotion:
				buffinfo.title = LocaleString.Find("Shop.Function.Buff.GoldPotion");
				{
					int value = (buffinfo.buff_value_1 / 100) + 1;
					buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.GoldPotion.Msg"), value);
				}
				buffinfo.sprite = "icon_buff_gold";
				buffinfo.buff_value_2 = 6101;
				break;
			case BuffInfo.FunctionType.DailyGem:
				buffinfo.title = LocaleString.Find("Shop.Function.Buff.DailyGem");
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.DailyGem.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_gem";
				// A DailyGem value other than 30 switches to the other gem icon.
				if(buffinfo.buff_value_1 != 30)
				{
					buffinfo.sprite = "icon_buff_100gem";
				}
				// A daily reward is queued when time remains and isTodayChanged is 0. This happens
				// before the expiry check below, so the reward is still claimed even when the buff
				// itself is then left out of the list.
				if((member_buff.remain_sec) > 0 && member_buff.isTodayChanged == 0)
				{
					daily_goods_list.Add(new DailyGoods_Checker{ type = member_buff.buff_type, value = member_buff.buff_value });
				}
				{
				// Rounds the expiry to a midnight. A time after 12:00 moves to the next day's
				// 00:00, any other time that is not midnight moves to the same day's 00:00, and
				// exact midnight is kept. Example: 14:30 on the 11th becomes 00:00 on the 12th,
				// while 09:00 or exactly 12:00 on the 11th becomes 00:00 on the 11th.
				System.DateTime remaintm = buffinfo.expire_time;
				TimeSpan timeDiff = remaintm -remaintm.Date;
				double elapseHour = timeDiff.TotalHours;
				if(elapseHour != 0)
				{
					if(elapseHour > 12)
					{
						remaintm = remaintm.Date.AddDays(1);
					}
					else
					{
						remaintm = remaintm.Date;
					}
				}
				buffinfo.expire_time = remaintm;
				}
				// If the rounded expiry minus one day is today's date on the device, continue
				// skips InsertShopBuffInfo for this buff. Inside the switch, continue applies to
				// the enclosing foreach. Example: on the 10th, an expiry of the 11th 00:00 is
				// skipped, while one of the 12th 00:00 is kept.
				if(buffinfo.expire_time.AddDays(-1).Date == DateTime.Now.Date)
				{
					continue;
				}
				break;
			case BuffInfo.FunctionType.CharacterBuyDiscount1Peice:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1"), buffinfo.buff_value_1);
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_hero1";
				break;
			case BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1"), buffinfo.buff_value_1);
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_hero1";
				break;
			case BuffInfo.FunctionType.CharacterBuyDiscount11Peice:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11"), buffinfo.buff_value_1);
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_hero3";
				break;
			case BuffInfo.FunctionType.DailyHeroGachaGrade:
				buffinfo.title = LocaleString.Find("Shop.Function.Buff.DailyHeroGacha");
				buffinfo.desc = LocaleString.Find("Shop.Function.Buff.DailyHeroGacha.Msg");
				buffinfo.sprite = "icon_buff_dailyherogacha";
				// Same queueing as DailyGem: the reward is queued before the expiry rounding and
				// the skip check that follow.
				if((member_buff.remain_sec) > 0 && member_buff.isTodayChanged == 0)
				{
					daily_goods_list.Add(new DailyGoods_Checker{ type = member_buff.buff_type, value = member_buff.buff_value });
				}

				{
					// The same midnight rounding as for DailyGem, with the same 12-hour split.
					System.DateTime remaintm = buffinfo.expire_time;
					{
						TimeSpan timeDiff = remaintm -remaintm.Date;
						double elapseHour = timeDiff.TotalHours;
						if(elapseHour != 0)
						{
							if(elapseHour > 12)
							{
								remaintm = remaintm.Date.AddDays(1);
							}
							else
							{
								remaintm = remaintm.Date;
							}
						}		
					}

					buffinfo.expire_time = remaintm;
				}
				// The same rule as for DailyGem: a buff whose rounded expiry is tomorrow's
				// midnight is not inserted.
				if(buffinfo.expire_time.AddDays(-1).Date == DateTime.Now.Date)
				{
					continue;
				}
				break;
			case BuffInfo.FunctionType.GrowthCrystal:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.GrowthCrystal"));
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.GrowthCrystal.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_growth";
				break;
			case BuffInfo.FunctionType.BigGrowthCrystal:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.BigGrowthCrystal"));
				buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.GrowthCrystal.Msg"), buffinfo.buff_value_1);
				buffinfo.sprite = "icon_buff_growth02";
				break;
			case BuffInfo.FunctionType.CharacterStatusUp:
				buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.CharacterStatusUp"));
				{
					// Example: a buff_value_1 of 5013 gives (5013 - 5010) * 10 = 30 for the
					// message. The raw server value is kept in buff_value_2.
					int value = (buffinfo.buff_value_1 - 5010) * 10;
					buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.CharacterStatusUp.Msg"), value);
				}
				buffinfo.sprite = "icon_buff_statusup";
				buffinfo.buff_value_2 = member_buff.buff_value;
				break;
			}
			Player_Info.instance.Buff_UI_Mgr.InsertShopBuffInfo(buffinfo);
		}
		// The flag is set once the buff list is rebuilt but before the reward claims, so a caller
		// polling readFuntionOK can see true while the claims are still running.
		readFuntionOK = true;
		if(daily_goods_list.Count != 0)
		{
			// The claims run one at a time, each waited on, and a single mail check follows them
			// all. Nothing runs when no daily buff was queued.
			foreach(var daily_info in daily_goods_list)
			{
				yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_P_MAILBOX_DAILYGOODS_REWARD_C(daily_info.type, daily_info.value));
			}
			yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
		}
		
		yield break;
	}

	/// <summary>
	/// Pairs a buff type with its value so the reward claims can run after the buff loop has
	/// finished.
	/// </summary>
	private class DailyGoods_Checker
	{
		public int type;
		public int value;
	}

	/// <summary>
	/// Buys a period buff by function index. 220561001 ends quietly, and other failures go to the
	/// handler. On success it updates gems and waits for Coroutine_ReadFuntion_Period, so the buff
	/// re-read has finished by the time buyFuntionOK turns true.
	/// </summary>
	public IEnumerator Coroutine_BuyFuntion_Period(int i_groupIndex) {
		buyFuntionOK = false;

		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_buff_c> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_buff_c, i_buff_c, Shop >( webFacade, webFacade.Service.P_MEMBER_BUFF_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_buff_c(){
					i_user_no = Player_Info.instance.User_no,
					i_function_index = i_groupIndex
				} ); 
		
		yield return arEncrypt.coroutine;
		o_buff_c output = arEncrypt.Value;
		if( output.o_result != 0 )
		{
			Player_Info.instance.useTouch(true);
			int result = output.o_result;
			if(result == 220561001)
			{
			}
			else
			{
				yield return RootScript.HandleLogicErrorWebService( output ); 
			}
			
			yield break;	
		}
		
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		
		yield return RootScript.StartRootCoroutine(Coroutine_ReadFuntion_Period());
		
		buyFuntionOK = true;
		yield break;
	}
	
	/// <summary>
	/// Single rune draw for a gacha group. Results -1 and 220440002 each show a fixed localized
	/// message instead of going to the generic handler. LastBuyRuneIndex stays 0 on any failure.
	/// </summary>
	public IEnumerator Coroutine_BuyRune(int i_groupIndex) {
		buyRuneOK = false;		
		LastBuyRuneIndex = 0;

		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_member_rune_cu> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_member_rune_cu, i_member_rune_cu_v19, Shop >( webFacade, webFacade.Service.P_MEMBER_RUNE_GACHA_CU, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_member_rune_cu_v19(){
					i_user_no = Player_Info.instance.User_no,
					gacha_group = i_groupIndex
				} ); 
		
		yield return arEncrypt.coroutine;
		o_member_rune_cu output = arEncrypt.Value;
		if( output.o_result != 0 ){ Player_Info.instance.useTouch(true); int result = output.o_result;
			if(result == -1)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Rune_Invalid_Group"));
			}			
			else if(result == 220440002)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));
			}
			else
			{ 
				yield return RootScript.HandleLogicErrorWebService( output ); 
			}
			yield break;	
		}

		Player_Info.instance.Honor_point = output.o_cur_honor_point;
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		
		// InsertRuneList receives the rune index together with the server's current count for it.
		// A null return only means no RuneInfo gets the new mark; the purchase still counts as
		// done.
		RuneInfo newRune = Player_Info.instance.InsertRuneList(output.o_rune_index, output.o_cur_rune_count);		
		if(newRune != null)
		{
			newRune.newRune = true;
		}
		
		buyRuneOK = true;
		LastBuyRuneIndex = output.o_rune_index;
	}
	
	/// <summary>
	/// Ten-rune draw. shopType is sent as is_dimension_shop. The dimension stone balance from the
	/// reply is written in every case, and with shopType 1 an open store's dimension tab is
	/// refreshed.
	/// </summary>
	public IEnumerator Coroutine_BuyRune10(int i_groupIndex, byte shopType = 0) {
		buyRuneOK = false;
		LastBuyRuneList = null;
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_member_rune_cu_10> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_member_rune_cu_10, i_member_rune_cu_10, Shop >( webFacade, webFacade.Service.P_MEMBER_RUNE_GACHA_CU_10, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_member_rune_cu_10(){
					i_user_no = Player_Info.instance.User_no,
					gacha_group = i_groupIndex,
					is_dimension_shop = shopType
				} ); 
		
		yield return arEncrypt.coroutine;
		o_member_rune_cu_10 output = arEncrypt.Value;
		if( output.o_result != 0 )
		{
			Player_Info.instance.useTouch(true);
			int result = output.o_result;

			if(result == -1)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Rune_Invalid_Group"));
			}			
			else if(result == 220440002)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));
			}
			else
			{ 
				yield return RootScript.HandleLogicErrorWebService( output ); 
			}
			yield break;	
		}

		Player_Info.instance.Honor_point = output.o_cur_honor_point;
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;		
		Player_Info.instance.DimensionStone = (uint)output.o_cur_dimension_stone;
		
		List<RuneInfo> runeList = new List<RuneInfo>();
		runeList.Clear();
		
		RuneInfo runeInfo = null;
		// Each made rune is added with a count of 1. Null returns are skipped, so LastBuyRuneList
		// can be shorter than made_runes.
		foreach(var info in output.made_runes)
		{
			runeInfo = Player_Info.instance.AddRuneList(info, 1);
			if(runeInfo != null)
			{
				runeInfo.newRune = true;
				runeList.Add(runeInfo);
			}
		}
		
		LastBuyRuneList = runeList.ToArray();
		
		if(shopType == 1 && PanelRoot.Contains<UIPanel_Store>() == true)
		{
			PanelRoot.Get<UIPanel_Store>().Refresh_DimensionTab();
		}
		
		buyRuneOK = true;
	}
	//유저레벨 확장 리셋
	public IEnumerator Coroutine_BuyUserLvExtensionReset(ShopItemInfo shopItemInfo){
		// Resets the user-level extension, sending the item's Price as the gem amount and the
		// player level cast to short. On success the extension info is cleared before the three
		// point balances from the reply are written, so the Clear cannot wipe them.
		buyFuntionOK = false;
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_user_level_extention_reset> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_user_level_extention_reset, i_user_level_extention_reset, Game >( webFacade, webFacade.Service.P_USER_LEVEL_EXTENTION_RESET, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, 
				new i_user_level_extention_reset(){
					i_user_no = Player_Info.instance.User_no,
					i_use_gemstone = shopItemInfo.Price,
					i_user_level = (short)Player_Info.instance.Lv
				} ); 
		
		yield return arEncrypt.coroutine;
		o_user_level_extention_reset output = arEncrypt.Value;
		int result = output.o_result;
		switch( result ){
		case 0:
			Player_Info.instance.UserLvExtensionInfo.Clear();
			Player_Info.instance.UserLvExtensionInfo.own_BluePoint = (SecureInt)output.o_cur_blue_point;
			Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = (SecureInt)output.o_cur_green_point;
			Player_Info.instance.UserLvExtensionInfo.own_RedPoint = (SecureInt)output.o_cur_red_point;
			Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
			buyFuntionOK = true;
			yield break;			
		default:
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
	}

	//제단 스탬프 구매
	public IEnumerator Coroutine_BuySacrificeStamp(ShopItemInfo shopItemInfo){
		// Buys a stamp using the item's Index as the function index. On success, CrushStamp and
		// gems come from the reply. Any non-zero result goes to the handler with touch re-enabled.
		buyFuntionOK = false;
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		CoroutineExention.Coroutine<o_game_record_soul_stamp_u> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_game_record_soul_stamp_u, i_game_record_soul_stamp_u, Shop >( webFacade, webFacade.Service.P_GAME_RECORD_SOUL_STAMP_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
				new i_game_record_soul_stamp_u(){
					i_user_no = Player_Info.instance.User_no,
					i_function_index = shopItemInfo.Index
				} );
		yield return arEncrypt.coroutine;
		o_game_record_soul_stamp_u output = arEncrypt.Value;
		int result = output.o_result;
		switch( result ){
		case 0:
			Player_Info.instance.CrushStamp = output.o_cur_soul_stamp;
			Player_Info.instance.Gem = (uint)output.o_cur_gem_stone;
			buyFuntionOK = true;
			yield break;			
		default:
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
	}

	//우편함 슬롯 증가
	public IEnumerator Coroutine_BuyMailSlot() {
		
		// Buys a mailbox capacity increase. Any non-zero result goes to the handler with touch
		// re-enabled.
		buyFuntionOK = false;
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_mailbox_maxcount_increase_c> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_mailbox_maxcount_increase_c, i_mailbox_maxcount_increase_c, Shop >( webFacade, webFacade.Service.P_MAILBOX_MAXCOUNT_INCREASE_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_mailbox_maxcount_increase_c(){
					i_user_no = Player_Info.instance.User_no
				} ); 
		
		yield return arEncrypt.coroutine;
		o_mailbox_maxcount_increase_c output = arEncrypt.Value;
		int result = output.o_result;
		switch( result ){

		case 0:
			int all_Used_Gemstone = 0;
			uint all_player_Gemstone = 0;
			
			// The gem balance is the sum of free and paid gems the server reports. Example: 120
			// free and 30 paid give 150.
			all_player_Gemstone	= (uint)(output.o_free_gemstone + output.o_real_gemstone);
			
			Player_Info.instance.Gem = all_player_Gemstone;
			all_Used_Gemstone = (output.o_used_free_gemstone + output.o_used_real_gemstone);
			Player_Info.instance.Mail_Current_Count += all_Used_Gemstone;
			buyFuntionOK = true;
			yield break;
		default:
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
	}
	
	//마일리지 상품 구매
	public IEnumerator Coroutine_BuyMileageItem(ShopItemInfo shopitem) {
		// Buys a mileage item by its Index. On success, the mileage balances are updated, mail is
		// re-checked, the mileage panel is refreshed and a confirmation is shown. No result flag
		// is set for this purchase.
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_mailbox_mileage_c> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_mailbox_mileage_c, i_mailbox_mileage_c, Shop >( webFacade, webFacade.Service.P_MAILBOX_MILEAGE_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_mailbox_mileage_c(){
					i_user_no = Player_Info.instance.User_no,
					i_index = shopitem.Index
				} ); 
		
		yield return arEncrypt.coroutine;
		o_mailbox_mileage_c output = arEncrypt.Value;
		int result = output.o_result;
		switch( result ){
		
		case 0:
			Player_Info.instance.UserMileage = (SecureInt)output.o_cur_mileage;
			Player_Info.instance.TotalMileage = output.o_total_mileage;
			
			yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
			
			PanelRoot.Get<UIPanel_Mileage>().RefreshMileage();
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.MileageShop.OkBuy"));			
			yield break;
		default:
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
	}
	
	/// <summary>
	/// Single equipment draw. The reply's ability list of t and v pairs becomes EquipItemEffectInfo
	/// entries, with t cast to Formula.eValue and v to SecureFloat. LastBuyEquipNo is written
	/// before CreateEquipItemInfo, so it holds the server item number even when creation returns
	/// null; in that case buyEquipItemOK stays false.
	/// </summary>
	public IEnumerator Coroutine_BuyEquipItem(int i_groupIndex) {
		buyEquipItemOK = false;		
		LastBuyEquipNo = 0;

		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_member_item_gacha_c> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_member_item_gacha_c, i_member_item_gacha_c, Shop >( webFacade, webFacade.Service.P_MEMBER_ITEM_GACHA_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_member_item_gacha_c(){
					i_user_no = Player_Info.instance.User_no,
					shop_index = i_groupIndex
				} ); 
		
		yield return arEncrypt.coroutine;
		o_member_item_gacha_c output = arEncrypt.Value;
		if( output.o_result != 0 ){ Player_Info.instance.useTouch(true); int result = output.o_result; yield return RootScript.HandleLogicErrorWebService( output ); yield break;	}
		
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;	
		
		CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
		equipItemDesc.Clear();
		equipItemDesc.item_no = output.o_item_no;
		equipItemDesc.item_index = output.o_item_info.item_index;
		LastBuyEquipNo = output.o_item_no;
		
		EquipItemEffectInfo equipItemEffectInfo = null;
		foreach( var itemEffectInfo in output.o_item_info.ability_list)
		{
			equipItemEffectInfo = new EquipItemEffectInfo();
			equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
			equipItemEffectInfo.value = (SecureFloat)itemEffectInfo.v;
			equipItemDesc.itemEffectValues.Add( equipItemEffectInfo );
		}
		
		EquipItemInfo newEquipItem = Player_Info.instance.CreateEquipItemInfo(equipItemDesc);	
		if(newEquipItem == null)
		{
			yield break;
		}
		
		newEquipItem.isNew = true;
		
		buyEquipItemOK = true;		
	}
	
	/// <summary>
	/// Ten-item equipment draw using the same request type as the single draw. Each returned item
	/// is built the same way. A null creation result skips that item, so LastBuyEquipNoList can
	/// have fewer entries than o_item_list.
	/// </summary>
	public IEnumerator Coroutine_BuyEquipItem10(int i_groupIndex) {
		buyEquipItemOK = false;
		LastBuyEquipNoList = null;

		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_member_item_gacha_c_10> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_member_item_gacha_c_10, i_member_item_gacha_c, Shop >( webFacade, webFacade.Service.P_MEMBER_ITEM_GACHA_C_10, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_member_item_gacha_c(){
					i_user_no = Player_Info.instance.User_no,
					shop_index = i_groupIndex
				} ); 
		
		yield return arEncrypt.coroutine;
		o_member_item_gacha_c_10 output = arEncrypt.Value;
		if( output.o_result != 0 ){ Player_Info.instance.useTouch(true); int result = output.o_result; yield return RootScript.HandleLogicErrorWebService( output ); yield break;	}
		
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		
		List<EquipItemInfo> equipList = new List<EquipItemInfo>();
		equipList.Clear();
		
		for(int i = 0; i < output.o_item_list.Length; i++)
		{
			CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
			equipItemDesc.Clear();
			equipItemDesc.item_no = output.o_item_list[i].item_no;
			equipItemDesc.item_index = output.o_item_list[i].item_index;
			
			EquipItemEffectInfo equipItemEffectInfo = null;
			foreach( var itemEffectInfo in output.o_item_list[i].ability_list)
			{
				equipItemEffectInfo = new EquipItemEffectInfo();
				equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
				equipItemEffectInfo.value = (SecureFloat)itemEffectInfo.v;
				equipItemDesc.itemEffectValues.Add( equipItemEffectInfo );
			}
			
			EquipItemInfo newEquipItem = Player_Info.instance.CreateEquipItemInfo(equipItemDesc);	
			if(newEquipItem == null)
			{
				continue;
			}
			
			newEquipItem.isNew = true;	

			equipList.Add(newEquipItem);
		}

		LastBuyEquipNoList = equipList.ToArray();
		
		buyEquipItemOK = true;		
	}

	//차원 배열 아이템 구매
	public IEnumerator Coroutine_BuyDimension(int i_groupIndex) {
		
		// Buys equipment shards. Each returned shard index and value is written into the player's
		// piece list and also copied into a MaterialItemInfo for LastBuyDimensionList. The
		// dimension stone balance comes from the reply.
		buyDimensionOK = false;
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_member_item_shard_gacha_c> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_member_item_shard_gacha_c, i_member_item_shard_gacha_c, Shop >( webFacade, webFacade.Service.P_MEMBER_ITEM_SHARD_GACHA_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_member_item_shard_gacha_c(){
					i_user_no = Player_Info.instance.User_no,
					shop_index = i_groupIndex
				} ); 
		
		yield return arEncrypt.coroutine;
		o_member_item_shard_gacha_c output = arEncrypt.Value;
		if( output.o_result != 0 )
		{
			Player_Info.instance.useTouch(true);
			int result = output.o_result;
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}

		Player_Info.instance.DimensionStone = (uint)output.o_dimension_stone;
		// shard 정보 갱신
		List<MaterialItemInfo> newList = new List<MaterialItemInfo>();
		MaterialItemInfo newItem = null;
		
		item_shard_info equipItemPiece = null;
		for(int i = 0; i < output.o_shard_infos.Length; i++)
		{
			equipItemPiece = output.o_shard_infos[i];
			Player_Info.instance.InsertEquipitemPieceList(equipItemPiece.shard_index, equipItemPiece.shard_value);
			
			newItem = new MaterialItemInfo();
			newItem.Type = MaterialItemInfo.eType.equipitem_piece;
			newItem.PieceType = (Record_EquipItem_Manufacture_Material.eMaterialType)output.o_shard_infos[i].shard_index;
			newItem.ItemCount = (SecureInt)output.o_shard_infos[i].shard_value;
			newList.Add(newItem);
		}
		LastBuyDimensionList = newList.ToArray();
		buyDimensionOK = true;
	}
	//인챈트 스톤 구매	
	public IEnumerator Coroutine_BuyDimension_EnchantStone(int i_groupIndex) {
		// Buys enchant stones. The group index picks which balance changes: 5 is the weapon stone,
		// 6 the armor stone and 7 the accessory stone. Any other index updates no stone and leaves
		// LastEnchantStoneCount at 0, though the dimension stone balance is still written.
		buyDimensionOK = false;
		LastEnchantStoneCount = 0;
		int preEnchantStone = 0;
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue		= CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_member_enchant_stone_buy> arEncrypt = 
			CryptoFacade.EncryptCallServiceEx< o_member_enchant_stone_buy, i_member_enchant_stone_buy, Shop >( webFacade, webFacade.Service.P_MEMBER_ENCHANT_STONE_BUY, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, 
				new i_member_enchant_stone_buy(){
					i_user_no = Player_Info.instance.User_no,
					shop_index = i_groupIndex
				} ); 
		
		yield return arEncrypt.coroutine;
		o_member_enchant_stone_buy output = arEncrypt.Value;
		if( output.o_result != 0 )
		{
			Player_Info.instance.useTouch(true);
			int result = output.o_result;
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
		
		Player_Info.instance.DimensionStone = (uint)output.o_cur_dimension_stone;
				
		switch(i_groupIndex)
		{
		case 5:
			// The gained amount is the new balance minus the old one, computed before the old
			// balance is overwritten. Example: 12 weapon stones before and 17 returned give 5.
			preEnchantStone = output.o_cur_weapon_stone - Player_Info.instance.WeaponStone;
			Player_Info.instance.WeaponStone = output.o_cur_weapon_stone;
			break;
		case 6:
			preEnchantStone = output.o_cur_armor_stone - Player_Info.instance.ArmorStone;
			Player_Info.instance.ArmorStone = output.o_cur_armor_stone;
			break;
		case 7:
			preEnchantStone = output.o_cur_acc_stone - Player_Info.instance.AccStone;
			Player_Info.instance.AccStone = output.o_cur_acc_stone;
			break;
		}
		
		LastEnchantStoneCount = preEnchantStone;

		buyDimensionOK = true;
	}
		
	/// <summary>
	/// Opens the hero inventory extension dialog with the first function entry of type ExtendInven.
	/// When the function list is empty, it starts the builder first. The builder has no yield
	/// return, so its whole body runs in its first step, and the loop finds the entry only if that
	/// step has run by the time the start call returns. With no match nothing is shown.
	/// </summary>
	public void OnOpenExtendHeroInven() {
		if(instance.FunctionItemInfoList.Count == 0)
		{
			RootScript.StartRootCoroutine(Coroutine_CreateFunctionItemInfoList());
		}
			
		foreach(ShopItemInfo info in instance.FunctionItemInfoList)
		{
			if(info.Type == ShopItem.eType.ExtendInven)
			{
				PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().UpdateInfo( LocaleString.Find("Shop.BuyExtendInven"), info, UIPanel_Store_ExtendHeroInven.E_ExtendSlotMode.eHero);
				break;
			}
		}
	}

	/// <summary>
	/// Same as OnOpenExtendHeroInven, but looks for ExtendEquipItemInven and opens the dialog in
	/// equipment mode.
	/// </summary>
	public void OnOpenExtendEquipItemInven() {
		if(instance.FunctionItemInfoList.Count == 0)
		{
			RootScript.StartRootCoroutine(Coroutine_CreateFunctionItemInfoList());
		}
			
		foreach(ShopItemInfo info in instance.FunctionItemInfoList)
		{
			if(info.Type == ShopItem.eType.ExtendEquipItemInven)
			{
				PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().UpdateInfo( LocaleString.Find("Shop.BuyExtendInven"), info, UIPanel_Store_ExtendHeroInven.E_ExtendSlotMode.eEquipItem);
				break;
			}
		}
	}

	
	/// <summary>
	/// Same lookup for the stamina recovery dialog. Here the entry must have Type Stamina and Index
	/// 2, and the first match is handed to the panel.
	/// </summary>
	public void OnOpenBuyStamina() {
		if(instance.FunctionItemInfoList.Count == 0)
		{
			RootScript.StartRootCoroutine(Coroutine_CreateFunctionItemInfoList());
		}
		
		foreach(ShopItemInfo info in instance.FunctionItemInfoList)
		{			
			if(info.Type == ShopItem.eType.Stamina && info.Index == 2)
			{
				PanelRoot.Show<UIPanel_Store_StaminaRecovery>().ItemInfo = info;
				break;
			}
		}
	}
	
	/// <summary>
	/// Starting the coroutine runs it only up to its first yield, and it has already set
	/// buyCashItem to true by then; the coroutine clears it, so a second call meanwhile returns.
	/// </summary>
	public void Buy_Google( string i_storeProductId, string i_shopType ) {		
		if(buyCashItem) { return; }
		RootScript.StartRootCoroutine( Coroutine_BuyGem_Google(i_storeProductId, i_shopType) );	
	}
	
	public void Buy_KakaoPay(string i_storeProductId, string i_shopType ) {		
		if(buyCashItem) { return; }		
		buyCashItem = false;
	}
	
	public void Buy_TStore(string i_storeProductId, string i_shopType ) {		
		if(buyCashItem) { return; }		
		buyCashItem = false;
	}
	
	public void Buy_iOS( string i_storeProductId, string i_shopType ) {		
		if(buyCashItem) { return; }		
	}

	private void OnPurchasedItemConsumeOk()
	{
	}
	
	/// <summary>
	/// Starts a Google Play gem purchase. It first registers the purchase on the server, which
	/// returns a transaction number, then passes that number as the payload string to the store
	/// purchase with OnPurchased as the completion callback. On a server error it clears
	/// buyCashItem and calls the handler, and no store purchase starts.
	/// </summary>
	private IEnumerator Coroutine_BuyGem_Google(string strItemID, string shopType)
	{
		buyCashItem = true;
		// ITEM_BILLING_PURCHASE_INSERT를 호출하여 최종 결제 요청 시그널을 보냅니다.
		WebServiceFacade<Cash> webFacade = new WebServiceFacade<Cash>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_item_billing_purchase_insert> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_item_billing_purchase_insert, i_item_billing_purchase_insert_c, Cash>(webFacade, webFacade.Service.P_ITEM_BILLING_PURCHASE_INSERT,
				webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
				new i_item_billing_purchase_insert_c()
				{
					i_user_no = Player_Info.instance.User_no,
					i_product_id = strItemID,
					i_shop_type = shopType
				});
		
		yield return arEncrypt.coroutine;
		o_item_billing_purchase_insert output = arEncrypt.Value;
		if( output.o_result != 0 ){
			Debug.Log("ITEM_BILLING_PURCHASE_INSERT Fail. Error Code : " + output.o_result );
			buyCashItem = false;
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
		MarketService.instance.googlePlay.InAppBuyItem(strItemID, output.o_tran_no.ToString(), OnPurchased);
		// The flag is cleared once the store purchase has been started, not when it completes. It
		// therefore blocks a second start only while the server insert is pending.
		buyCashItem = false;

	}

	// 결제가 완료된 경우 실행됩니다.
	// SKU는 상품아이디, Payload는 보류중인 구매 저장을 위해 만들어서 보낸 키값입니다.
	// Signature를 이용해 최종 결제를 진행합니다.
	
	// Payload는 Tran_No를 그대로 가져옵니다. (int형을 string으로 형변환 필요.)
	// 구글이든 아이폰이든 결제내용이 올바른지 서버에서 검수하도록 합니다. - 클라에서 그간 아이템 지급을 했어도 회수할 수 있어야 합니다. 결제 내용 기록 남김.
	public IEnumerator OnPurchasedRecord_Google(string sku, string develop_payload, string orderId, string purchaseData, string signature, string price)
	{
		
		// Verifies a completed store purchase with the server, sending the purchase data and
		// signature plus the platform identity. It then applies what the server granted and
		// consumes the purchase on the device. orderId and price are accepted but not sent.
		WebServiceFacade<Cash> webFacade = new WebServiceFacade<Cash>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_item_billing_purchase_delete> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_item_billing_purchase_delete, i_item_billing_purchase_delete_c, Cash>(webFacade, webFacade.Service.P_ITEM_BILLING_PURCHASE_DELETE,
				webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
				new i_item_billing_purchase_delete_c()
				{
					i_user_no = Player_Info.instance.User_no,
					purchaseData = purchaseData,
					signature = signature,
					platform_type = Player_Info.instance.PlatformType,
					platform_user_id = Player_Info.instance.PlatformUserID
				});
		
		//서버에서 정상적으로 구매 기록을 찾은 경우에만 아이템 소모 프로세스를 진행하여
		//정상적인 재활용(Consume) 또는 만료처리(Delete) 기능을 수행합니다.
		
		yield return arEncrypt.coroutine;
		o_item_billing_purchase_delete result = arEncrypt.Value;
		// On a non-zero result the handler always runs. The device purchase is consumed only for
		// the four listed result codes; any other error leaves it unconsumed. In both cases the
		// coroutine stops before granting anything.
		if (result.o_result != 0 )
		{
			//재활용(Consume) 또는 만료처리(Delete) 에 성공하면 서버에서 오류 221020004,221030004,221020005,221030005 을 리턴합니다.
			//이때는 클라이언트에서 단말의 구매 기록을 정상적으로 재활용 처리 합니다.
			
			if (result.o_result == 221020004 || result.o_result == 221030004 || result.o_result == 221020005 || result.o_result == 221030005)
			{
				yield return RootScript.HandleLogicErrorWebService( result ); 
				MarketService.instance.googlePlay.InAppConsumeItem(sku, OnConsumed);
			}
			else
			{
				yield return RootScript.HandleLogicErrorWebService( result ); 
			}
			
			yield break;
		}

		// 결제한 상품의 타입이 젬상품일 경우
		string m_msg = string.Empty;
		// The event mileage shop is re-read first. The mileage gain for the message is computed
		// before UserMileage is overwritten. Example: 200 before and 260 in the reply show 60.
		if (result.o_cur_mileage != 0)
		{
			yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_ReadEventMileageShop());
			m_msg = string.Format(LocaleString.Find("Shop.BuyRewardMileage"), result.o_cur_mileage - Player_Info.instance.UserMileage);
			Player_Info.instance.UserMileage = (SecureInt)result.o_cur_mileage;
			Player_Info.instance.TotalMileage = result.o_total_mileage;	
		}
		// A non-zero o_cash_count marks a gem product. The gem balance is set from it, and the
		// message starts with the added amount formatted with group separators, for example 1200
		// as 1,200 under an English culture.
		if (result.o_cash_count != 0)		
		{
			Player_Info.instance.Gem = (uint)result.o_cash_count;
			
			string szMsg = string.Format("{0:n0}", result.o_cash_add);
			szMsg += LocaleString.Find("Shop.BuyGemMessage");
			// Guild bonus text is added only when the score changed and the player has a guild.
			// The loyalty gain is the reply's value minus the stored one, computed before the
			// stored value is replaced.
			if( 0 < result.o_is_changed_score && GuildManager.instance.MyGuildInfo != null)
			{
				GuildManager.instance.MyGuildInfo.guild_Point = result.o_after_clan_score;
				int clan_score = (int)(result.o_after_clan_score - result.o_before_clan_score);
				int loyalty = 0;
				
				GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
				
				if(info != null)
				{
					loyalty = (int)(result.o_cur_loyalty - info.loyalty);
					info.loyalty = result.o_cur_loyalty;
					info.score = result.o_cur_score;
				}
				szMsg += "\n" + string.Format(LocaleString.Find("Shop.BuyRewardMessage"),clan_score, loyalty);
			}
			szMsg += m_msg;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMsg);	
		}
		else if (result.o_mail_no_added != 0)	// 결제한 상품의 타입이 패키지 상품일 경우
		{
			// Package purchases are delivered by mail. The popup shop is closed if it is open, and
			// the mailbox is re-checked before the message is shown.
			if(PanelRoot.Contains<Panel_PopupShop>() == true)
			{
				PanelRoot.Hide<Panel_PopupShop>();
			}
			yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
			if( 0 < result.o_is_changed_score )
			{
				if( GuildManager.instance.MyGuildInfo != null )
				{
					GuildManager.instance.MyGuildInfo.guild_Point = result.o_after_clan_score;
					int clan_score = (int)(result.o_after_clan_score - result.o_before_clan_score);
					int loyalty = 0;
					
					GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
					if(info != null)
					{
						loyalty = (int)(result.o_cur_loyalty - info.loyalty);
						info.loyalty = result.o_cur_loyalty;
						info.score = result.o_cur_score;
					}
					string szMsg = string.Empty;
					
					szMsg = string.Format(LocaleString.Find("Shop.BuyPackageMessage") + "\n" + string.Format(LocaleString.Find("Shop.BuyRewardMessage"),clan_score, loyalty) + m_msg);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMsg);
				}
			}
			else
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.BuyPackageMessage") + m_msg);
			}			
		}
				
		// For a product known to CRMManager that is not a premium item, a BUY event is logged with
		// the transaction number parsed from the payload. A payload that does not parse logs 0.
		PopupShopItemInfo shopInfo = CRMManager.instance.FindCRMProductIDInfo(sku);
		
		if(shopInfo != null && shopInfo.IsPremiumItem == false)
		{
			long tran_no = 0;
			long.TryParse(develop_payload, out tran_no);			
			yield return RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_P_POPUP_EVENT_LOG_C(CRMManager.PopupOpenResult.BUY, tran_no));
		}
		
		// 소모 프로세스
		MarketService.instance.googlePlay.InAppConsumeItem(sku, OnConsumed);
		
		// After the consume call, the purchase is reported to two tracking services under the name
		// Cash_ plus the SKU.
		IGAWorksObject.Buy("Cash_" + sku);
		MetapsObject.TrackPurchase("Cash_" + sku);
	}
	
	/// <summary>
	/// Completion callback given to the store purchase. It only starts the verification coroutine
	/// on the root runner.
	/// </summary>
	public void OnPurchased(string sku, string develop_payload, string orderId, string purchaseData, string signature, string price)
	{
		RootScript.StartRootCoroutine( OnPurchasedRecord_Google(sku, develop_payload, orderId, purchaseData, signature, price) );		
	}
	
	/// <summary>
	/// Consume callback. It re-reads the purchase summary so the counts on the package lists follow
	/// the server.
	/// </summary>
	public void OnConsumed(string sku)
	{
		// 결제가 완료되면 유저가 보유한 결제 내역정보를 다시 받아온다
		RootScript.StartRootCoroutine( Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R() );
		
		Debug.Log( string.Format( "OnConsumed - sku {0} ", sku ) );
	}

	/// <summary>
	/// Reads the player's purchase summary, spreads the purchase counts over the bless, Friday, CRM
	/// popup and premium lists, then refreshes the shop panels that are open. The End call sits in
	/// a try block. A caught exception or a non-zero result shows a server error notice and leaves
	/// every count unchanged.
	/// </summary>
	public IEnumerator Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R()
	{	
		WebServiceFacade<Cash> webFacade = new WebServiceFacade<Cash>();
		
		i_item_billing_purchase_summary_r input = new i_item_billing_purchase_summary_r();
		input.i_user_no	= Player_Info.instance.User_no;
		
		IAsyncResult asyncResult = webFacade.Service.BeginP_ITEM_BILLING_PURCHASE_SUMMARY_R(input, null, null);
		
		yield return RootScript.WaitWebService( asyncResult ); 
		
		o_item_billing_purchase_summary_r result;
		try{
			result = webFacade.Service.EndP_ITEM_BILLING_PURCHASE_SUMMARY_R( asyncResult );
		}catch(Exception ex ) {
			Debug.Log( ex.Message );
			string szMsg = LocaleString.Find("Shop.ServerError1");
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}
		if( result.o_result != 0 )
		{
			Debug.Log("ITEM_BILLING_PURCHASE_SUMMARY_R Fail. Error Code : "+ result.o_result );
			string szMsg = LocaleString.Find("Shop.ServerError1");
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
			yield break;
		}

		// The premium purchase list is rebuilt from scratch on each successful read.
		m_premium_purchase.Clear();
		PremiumPurchaseInfo info = null;
		foreach(billing_summary item in result.infos)
		{	
			// The exact types Popup, Premium, Guild, Function and Hero are skipped and write no
			// count anywhere.
			if("Popup" == item.shop_type)
			{
				continue;
			}
			if(item.shop_type.Equals("Premium") == true)
			{
				continue;
			}
			else if(item.shop_type.Equals("Guild") == true)
			{
				continue;
			}
			else if(item.shop_type.Equals("Function") == true)
			{
				continue;
			}
			else if(item.shop_type.Equals("Hero") == true)
			{
				continue;
			}
			// A Bless row applies one count to every bless slot from index 1 up, while Bless2
			// writes slot 0, where the Bless2 rows were placed. Bless_1, Bless_2, Bless_3 and
			// Bless2_1 each address a single slot and set BlessShopBuyExam.
			if(item.shop_type.Equals("Bless") == true)	//축복 상점 슬롯 정보 반영 : 20160203 -- 0 slot (PC방 전용 패키지 제품 정보)
			{
				Player_Info.instance.BlessShopBuyExam = false;
				Player_Info.instance.UserBlessShopRemianTime = item.remain_sec;
				for(int i=1; i<m_BlessInfoList.Count; i++)
					m_BlessInfoList[i].purchase_cnt = item.purchase_cnt;
			}
			else if(item.shop_type.Equals("Bless2") == true)		// 축복 상점 슬롯 정보 반영 : 20160203 - 7 Slot
			{
				Player_Info.instance.BlessShopBuyExam = false;
				Player_Info.instance.UserBless2ShopRemianTime = item.remain_sec;
				m_BlessInfoList[0].purchase_cnt = item.purchase_cnt;
			}
			else if(item.shop_type.Equals("Bless_1") == true)	//축복 상점 슬롯 exam
			{
				Player_Info.instance.BlessShopBuyExam = true;
				Player_Info.instance.UserBlessShopRemainTimeExample[1] = item.remain_sec;
				m_BlessInfoList[1].purchase_cnt = item.purchase_cnt;
			}
			else if(item.shop_type.Equals("Bless_2") == true)	//축복 상점 슬롯 exam
			{
				Player_Info.instance.BlessShopBuyExam = true;
				Player_Info.instance.UserBlessShopRemainTimeExample[2] = item.remain_sec;
				m_BlessInfoList[2].purchase_cnt = item.purchase_cnt;
			}
			else if(item.shop_type.Equals("Bless_3") == true)	//축복 상점 슬롯 exam
			{
				Player_Info.instance.BlessShopBuyExam = true;
				Player_Info.instance.UserBlessShopRemainTimeExample[3] = item.remain_sec;
				m_BlessInfoList[3].purchase_cnt = item.purchase_cnt;
			}
			else if(item.shop_type.Equals("Bless2_1") == true)	//축복 상점 슬롯 exam
			{
				Player_Info.instance.BlessShopBuyExam = true;
				Player_Info.instance.UserBlessShopRemainTimeExample[0] = item.remain_sec;
				m_BlessInfoList[0].purchase_cnt = item.purchase_cnt;
			}
			else if(item.shop_type.StartsWith("DayOfWeek1_1") == true)
			{
				// The part after the underscore is a 1-based slot number. Example: DayOfWeek1_1
				// splits into DayOfWeek1 and 1 and writes m_FridayInfoList[0]. A slot beyond the
				// list length is ignored.
				string[] purchaseInfos = item.shop_type.Split('_');
				if(purchaseInfos.Length != 2)
					continue;
				int slot_no = Convert.ToInt32(purchaseInfos[1]);
				if(slot_no > m_FridayInfoList.Count)
					continue;
				m_FridayInfoList[slot_no - 1].purchase_cnt = item.purchase_cnt;
			}
			else if(item.shop_type.StartsWith("Popup_1") == true || item.shop_type.StartsWith("Popup_2") == true)
			{
				//CRM 팝업 상점 구매 제한,기간(기간은 서버에서 받음)
				string[] purchaseInfos = item.shop_type.Split('_');
				if(purchaseInfos.Length != 2)
					continue;
				
				// The same 1-based slot rule applies to CRM popup shop entries. Example: Popup_2
				// writes PopupShopInfoList[1].
				int slot_no = Convert.ToInt32(purchaseInfos[1]);
				if(slot_no > CRMManager.instance.PopupShopInfoList.Count)
					continue;

				CRMManager.instance.PopupShopInfoList[slot_no - 1].purchase_cnt = item.purchase_cnt;
			}
			else
			{
				// Any other type is read as name_number. Example: Package1_3 becomes shop_type
				// Package1 and shop_no 3. A type with no underscore or with more than one splits
				// into a count other than 2 and is skipped.
				info = new PremiumPurchaseInfo();
				string[] purchaseInfos = item.shop_type.Split('_');
				
				if(purchaseInfos.Length != 2)
					continue;
				
				info.shop_type = purchaseInfos[0];
				info.shop_no = Convert.ToInt64(purchaseInfos[1]);
				info.purchase_cnt = item.purchase_cnt;
				
				m_premium_purchase.Add(info);
			}
		}
		
		// Copies each parsed count onto every premium entry with the same shop_type and shop_no.
		// Entries without a matching purchase keep their previous count.
		for(int i = 0; i < m_premium_purchase.Count; i++)
		{
			for(int j = 0; j < m_PremiumInfoList.Count; j++)
			{
				if(m_premium_purchase[i].shop_type.Equals(m_PremiumInfoList[j].shop_type) && m_premium_purchase[i].shop_no == m_PremiumInfoList[j].shop_no)
				{
					m_PremiumInfoList[j].purchase_cnt = m_premium_purchase[i].purchase_cnt;
				}
			}
		}
		
		// Each refresh runs only for a panel that is currently open.
		if(PanelRoot.Contains<UIPanel_Store>() == true)
		{
			PanelRoot.Get<UIPanel_Store>().Refresh_Premium_Tab();
		}
		
		if(PanelRoot.Contains<UIPanel_BlessShop>() == true)
		{
			PanelRoot.Get<UIPanel_BlessShop>().Refresh_BlessList();
		}
		if(PanelRoot.Contains<UIPanel_FridayShop>() == true)
		{
			PanelRoot.Get<UIPanel_FridayShop>().Refresh_FridayItem();
		}
		
		if(PanelRoot.Contains<UIPanel_PremiumShop>() == true)
		{
			PanelRoot.Get<UIPanel_PremiumShop>().Refresh_PremiumShopList();
		}
		
		yield break;
	}
	
	/// <summary>
	/// True once the last successful summary read produced at least one name_number purchase
	/// record. It does not check which product that record names.
	/// </summary>
	public bool Is_OnceBuyPremiumItem()
	{
		if(m_premium_purchase.Count == 0)
		{
			return false;
		}
		
		return true;
	}
	public bool IsFridayShopSoldOut()
	{
		int total_count = 0;
		foreach(PackageItemInfo info in instance.FridayInfoList)
		{
			total_count = info.purchase_cnt;
		}
		
		if(total_count > 0)
		{
			return true;
		}
		
		return false;
	}
}
