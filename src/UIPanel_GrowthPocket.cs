/*
 * Runs the growth pocket panel. It lists the player's heroes that can still level, lets the player
 * pick one consumable button at a time, and offers an in-app purchase of crystals when none are
 * owned. Awake hooks the show event so that each showing first checks for unfinished Google
 * purchases. Start fills in the crystal prices and builds the list, and Update refreshes the
 * crystal timers once a second. The hero list is rebuilt in three steps:
 * Player_Info.instance.HeroList is filtered and sorted into m_HeroInfoList, the draggable panel is
 * cleared, and its items are re-created through the UpdateItem callback. The sort panel supplies
 * the class filter and the level order, and calls back into this panel when either changes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameMessage.Private;
using DefaultTable;
using GameDataInfo;

[UIPanelPrefab("Prefabs/UI/GrowthPocket/Panel_GrowthPocket", "Anchor_Center")]
public class UIPanel_GrowthPocket : MonoBehaviour
{
	/// <summary>
	/// Number of shop entries InitShopInfo looks for: the crystal and the big crystal. The scan
	/// stops once this many have been priced.
	/// </summary>
	private const int ChargeItemsCount = 2;

	// Drag Panel
	public GameObject DragPanel = null;
	public UIGrid Grid = null;

	// Hero Count
	public UILabel label_heroCount = null;

	// Sort
	public UIPanel_GrowthPocketSort panel_GrowthPocketSort = null;

	// Button
	public UIButton_GrowthPocket button_Crystal = null;
	public UIButton_GrowthPocket button_Big_Crystal = null;
	public UIButton_GrowthPocket button_Normal = null;
	public UIButton_GrowthPocket button_Rare = null;
	public UIButton_GrowthPocket button_Unique = null;
    public UIButton_GrowthPocket button_Highest = null;

	/// <summary>
	/// Filtered, sorted heroes shown in the list. UpdateItem maps list index i to entry i, so this
	/// list must be rebuilt before the draggable panel is re-initialised.
	/// </summary>
	List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();
	/// <summary>
	/// Shop entry chosen by the last crystal click. OnBuyFunctionCrystal reads it, possibly later
	/// from a yes/no dialog, so it must be set first.
	/// </summary>
	ShopItemInfo m_ShopItemInfo;

	/// <summary>
	/// Seconds accumulated since the last crystal timer refresh; Update resets it to zero once it
	/// reaches activeTime.
	/// </summary>
	float delaTime;
	float activeTime = 1f;

	void Awake()
	{
		PanelRoot.Register(this);
		// Closing the panel is pushed as an undo command, so the undo path hides it through
		// OnClick_Button_Close.
		UndoRoot.StackCommand(this, OnClick_Button_Close);

		// begineStore runs at the start of every show, not just once, so the purchase check
		// repeats each time the panel opens.
		this.GetComponent<ShowHidePanel>().onShowBegin = this.begineStore;
	}

	void OnDestroy()
	{
		// Releases every serialized reference, the cached shop entry and the hero list on destroy.
		this.DragPanel = null;
		this.Grid = null;

		this.label_heroCount = null;

		this.panel_GrowthPocketSort = null;

		this.button_Crystal = null;
		this.button_Big_Crystal = null;
		this.button_Normal = null;
		this.button_Rare = null;
		this.button_Unique = null;
        this.button_Highest = null;

		this.m_ShopItemInfo = null;
		this.m_HeroInfoList = null;
	}

	void begineStore()
	{
		// Guests see a warning first, and their purchase check starts only from the confirm
		// callback; other players are checked right away.
		if(GameOption.isGuestLogin)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"), OK_GuestLogin);
 		}
		else
		{
			this.StartCoroutine(this.CheckPurchasedItem());
		}
	}
	void OK_GuestLogin()
	{
		this.StartCoroutine(this.CheckPurchasedItem());
	}

	void Start()
	{
		InitShopInfo();
		ReFreshCrystalTimer();
		ReFreshHeroList();

		ClearAllChoicedHeroList();
	}

	void InitShopInfo()
	{
		// If the list is empty its creation coroutine is started; the scan below reads whatever
		// the list holds at that moment.
		if(ShopManager.instance.FunctionItemInfoList.Count == 0)
		{
			this.StartCoroutine(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());
		}

		int count = 0;
		// Scans for the GrowthCrystal entry with Index 8 and the BigGrowthCrystal entry with Index
		// 9, copying each price to its button. Once both are found, count reaches 2 and the loop
		// ends early.
		for(int i=0; i<ShopManager.instance.FunctionItemInfoList.Count; ++i)
		{
			if(count >= ChargeItemsCount)
				break;

			if(ShopManager.instance.FunctionItemInfoList[i].Type == ShopItem.eType.GrowthCrystal &&
				ShopManager.instance.FunctionItemInfoList[i].Index == 8)
		   {
				button_Crystal.Crystal_Price = ShopManager.instance.FunctionItemInfoList[i].Price;
				button_Crystal.InitCystalPrice();
				count++;
		   }
		   else if(ShopManager.instance.FunctionItemInfoList[i].Type == ShopItem.eType.BigGrowthCrystal &&
				ShopManager.instance.FunctionItemInfoList[i].Index == 9)
		   {
				button_Big_Crystal.Crystal_Price = ShopManager.instance.FunctionItemInfoList[i].Price;
				button_Big_Crystal.InitCystalPrice();
				count++;
		   }
		}
	}

	void Update()
	{
		// Throttles the timer refresh. At 60 frames per second, about 60 frames pass before
		// delaTime reaches 1 and ReFreshCrystalTimer runs; any time over one second is dropped by
		// the reset.
		delaTime += Time.deltaTime;
		if(delaTime < activeTime)
			return;
		delaTime = 0f;
		ReFreshCrystalTimer();
	}

	void ReFreshCrystalTimer()
	{
		if(null != button_Crystal)
			button_Crystal.Update_Crystal_Timer();
		if(null != button_Big_Crystal)
			button_Big_Crystal.Update_Crystal_Timer();
	}

	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	public void ClearAllChoicedHeroList()
	{
		// Resets the choiced flag on the first flagged hero only, then stops; any later flagged
		// heroes keep the flag.
		for(int i = 0; i < m_HeroInfoList.Count; i++)
		{
			if(m_HeroInfoList[i].choiced)
			{
				m_HeroInfoList[i].choiced = false;
				break;
			}
		}

		// Every active grid child that has a UIItemGrowthPocket then redraws through UpdateInfo,
		// so the cleared selection shows at once. Inactive children are skipped.
		int count = Grid.transform.childCount;
        if (0 >= count)
			return;

		for(int i = 0; i < count; ++i)
		{
			Transform child = Grid.transform.GetChild(i);
			if(child == null)
				continue;

			GameObject childObj = child.gameObject;
			if(childObj == null)
				continue;

			if(false == childObj.activeSelf)
				continue;
			
			UIItemGrowthPocket tItem = childObj.GetComponent<UIItemGrowthPocket>();
			if(null != tItem)
				tItem.UpdateInfo();
		}
	}

	public void ReFreshHeroList()
	{
		this.StartCoroutine((this.Coroutine_ReFreshHeroList()));
	}

	IEnumerator Coroutine_ReFreshHeroList()
	{
		// The order matters: the filtered list must exist before the old items are removed,
		// because the new item count is taken from m_HeroInfoList.Count.
		yield return this.StartCoroutine(this.Coroutine_Sort());
		yield return this.StartCoroutine(this.Coroutine_DeleteAllHeroList());
		yield return this.StartCoroutine(this.Coroutine_AddHeroList());
	}

	IEnumerator Coroutine_DeleteAllHeroList()
	{
		// Removes every existing list item, so Coroutine_AddHeroList starts from an empty panel.
		this.DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

	IEnumerator Coroutine_AddHeroList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.DragPanel);
		// The panel's own widgetsAreStatic setting is saved here and restored after the refresh
		// below.
		bool widgetsAreStatic = panel.widgetsAreStatic;

		// Widget를 생성하고나서 바로 Positioning하면 strctch가 재대로 계산되지 않아서 위치가 틀어진다.
		// 그래서 widgetsAreStatic를 비활성화 시켜서 원하는 시점에 Refresh를 호출해서 Update시키는 방식으로 변경.
		panel.widgetsAreStatic = false;

		// Creates one entry per hero, each filled through UpdateItem. It then polls InitComplete
		// at each end of frame before the grid is repositioned and the scroll is reset.
		yield return this.StartCoroutine(this.DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

		while(this.DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}

		this.Grid.GetComponent<UIGrid>().Reposition();
		this.DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		// Refresh is called while widgetsAreStatic is still off, so the positions just computed
		// are applied before the flag is restored.
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;

		yield break;
	}

	void UpdateItem(UIListItem item, int index)
	{
		// Called for each list item with its hero index; an index past the end of m_HeroInfoList
		// leaves the item unchanged.
		UIItemGrowthPocket scrollItem = item.Target.GetComponent<UIItemGrowthPocket>();
		if(index >= m_HeroInfoList.Count)
			return;

		if(null != scrollItem)
		{
			// An item is rebound and redrawn only in these cases: it has no hero yet, it shows a
			// different char_no, the entry is a buy slot button, or its empty flag differs.
			// Otherwise the redraw is skipped. For example, an item already showing char_no 5 for
			// an entry with char_no 5, not empty and not a buy slot, keeps its current display.
			if(scrollItem.Hero_Information != null)
			{
				if(scrollItem.Hero_Information.char_no != m_HeroInfoList[index].char_no)
				{
					scrollItem.Hero_Information = m_HeroInfoList[index];
					scrollItem.UpdateInfo();
				}
				else if(m_HeroInfoList[index].isBuySlotBtn)
				{
					scrollItem.Hero_Information = m_HeroInfoList[index];
					scrollItem.UpdateInfo();
				}
				else if(scrollItem.Hero_Information.empty != m_HeroInfoList[index].empty)
				{
					scrollItem.Hero_Information = m_HeroInfoList[index];
					scrollItem.UpdateInfo();
				}
			}
			else
			{
				scrollItem.Hero_Information = m_HeroInfoList[index];
				scrollItem.UpdateInfo();
			}
		}
	}

	IEnumerator Coroutine_Sort()
	{
		// The list is replaced each time by a fresh list built from all hero values, so the
		// removals below never touch the HeroList dictionary itself.
		m_HeroInfoList.Clear();
		m_HeroInfoList = new List<HeroInfo>(Player_Info.instance.HeroList.Values);

		// 1. 직업순 정렬
		int classIndex = (int)(panel_GrowthPocketSort.CurrentSortClass);
		// classIndex 0 is eClassAll and means no class filter; otherwise heroes whose Class
		// differs are removed. The index advances only when an entry is kept, since RemoveAt
		// shifts the next entry into slot i.
		if(0 != classIndex)
		{
			int i = 0;
			while(i < m_HeroInfoList.Count)
			{
				if(classIndex != m_HeroInfoList[i].Class)
					m_HeroInfoList.RemoveAt(i);
				else
					i++;
			}
		}
		
		// 2. 레벨이 만랩인 캐릭 제외.. 
		{
			int i = 0;
			while(i < m_HeroInfoList.Count)
			{
				// Heroes whose lv equals Total_LvMax, and practise heroes, are dropped in the same
				// way.
				if(m_HeroInfoList[i].Total_LvMax == (int)(m_HeroInfoList[i].lv))
					m_HeroInfoList.RemoveAt(i);
				else if(m_HeroInfoList[i].IsPractiseHero)
					m_HeroInfoList.RemoveAt(i);			//연습생 제외.!! ㅠㅠㅠ
				else
					i++;
			}
		}

        // Shows the filtered count over the owned count; for example, 12 of 30 heroes passing the
        // filters gives "12 / 30".
        this.label_heroCount.text = string.Format("{0} / {1}", m_HeroInfoList.Count, Player_Info.instance.HeroList.Count);

        switch (this.panel_GrowthPocketSort.CurrentSortLowUpper)
        {
			case UIPanel_GrowthPocketSort.eSortLowUpper.eLow:
                this.m_HeroInfoList.Sort(new HeroInfoComparer_Lv());
                break;
			case UIPanel_GrowthPocketSort.eSortLowUpper.eUpper:
                this.m_HeroInfoList.Sort(new HeroInfoComparer_Lv_Upper());
                break;
        }

        yield break;
    }
	
	/// <summary>
	/// Returns the selected consumable button, or null when none is selected. A selected crystal or
	/// big crystal button also returns null when the player holds zero of that crystal. The potion
	/// buttons are returned without a count check.
	/// </summary>
	public UIButton_GrowthPocket GetSelectedButton()
	{
		if(button_Crystal.IsSelected)
		{
			int numCrystal = Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eCrystal);
			if(0 >= numCrystal)
				return null;
			
			return button_Crystal;
		}
		else if(button_Big_Crystal.IsSelected)
		{
			int numBigCrystal = Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eBigCrystal);
			if(0 >= numBigCrystal)
				return null;

			return button_Big_Crystal;
		}
		else if(button_Normal.IsSelected)
			return button_Normal;
		else if(button_Rare.IsSelected)
			return button_Rare;
		else if(button_Unique.IsSelected)
			return button_Unique;
        else if (button_Highest.IsSelected)
            return button_Highest;

        return null;
	}

	/// <summary>
	/// Plays the click sound, toggles the button matching index and deselects all the others, so at
	/// most one button is selected; clicking the selected button turns it off. eNone just deselects
	/// every button. ClearAllChoicedHeroList then resets the chosen hero and redraws the list
	/// items.
	/// </summary>
	void Change_Button_Active(Player_Info.eGrowthPocketIndex index)
	{
		AudioManager.instance.PlayOneShot(2, "Btn_Click01", true);

		switch (index)
		{
		case Player_Info.eGrowthPocketIndex.eCrystal:
			{
				if(button_Crystal.IsSelected)
					button_Crystal.IsSelected = false;
				else
					button_Crystal.IsSelected = true;
				
				button_Big_Crystal.IsSelected = false;
				button_Normal.IsSelected = false;
				button_Rare.IsSelected = false;
				button_Unique.IsSelected = false;
                button_Highest.IsSelected = false;
			}
			break;

		case Player_Info.eGrowthPocketIndex.eBigCrystal:
			{
				if(button_Big_Crystal.IsSelected)
					button_Big_Crystal.IsSelected = false;
				else
					button_Big_Crystal.IsSelected = true;

				button_Crystal.IsSelected = false;
				button_Normal.IsSelected = false;
				button_Rare.IsSelected = false;
				button_Unique.IsSelected = false;
                button_Highest.IsSelected = false;
			}
			break;

		case Player_Info.eGrowthPocketIndex.eNormal:
			{
				if(button_Normal.IsSelected)
					button_Normal.IsSelected = false;
				else
					button_Normal.IsSelected = true;
				
				button_Big_Crystal.IsSelected = false;
				button_Crystal.IsSelected = false;
				button_Rare.IsSelected = false;
				button_Unique.IsSelected = false;
                button_Highest.IsSelected = false;
			}
		break;

		case Player_Info.eGrowthPocketIndex.eRare:
		{
			if(button_Rare.IsSelected)
				button_Rare.IsSelected = false;
			else
				button_Rare.IsSelected = true;

			button_Big_Crystal.IsSelected = false;
			button_Crystal.IsSelected = false;
			button_Normal.IsSelected = false;
			button_Unique.IsSelected = false;
            button_Highest.IsSelected = false;
		}
		break;
			
	 	case Player_Info.eGrowthPocketIndex.eUnique:
		{
			if(button_Unique.IsSelected)
				button_Unique.IsSelected = false;
			else
				button_Unique.IsSelected = true;
		 
			button_Big_Crystal.IsSelected = false;
			button_Crystal.IsSelected = false;
			button_Normal.IsSelected = false;
			button_Rare.IsSelected = false;
            button_Highest.IsSelected = false;
		}
		break;

         case Player_Info.eGrowthPocketIndex.eHighest:
            {
                if (button_Highest.IsSelected)
                    button_Highest.IsSelected = false;
                else
                    button_Highest.IsSelected = true;

                button_Big_Crystal.IsSelected = false;
                button_Crystal.IsSelected = false;
                button_Normal.IsSelected = false;
                button_Rare.IsSelected = false;
                button_Unique.IsSelected = false;
            }
            break;

         case Player_Info.eGrowthPocketIndex.eNone:
			{
				button_Big_Crystal.IsSelected = false;
				button_Crystal.IsSelected = false;
				button_Normal.IsSelected = false;
				button_Rare.IsSelected = false;
				button_Unique.IsSelected = false;
                button_Highest.IsSelected = false;
			}
			break;
		}

		ClearAllChoicedHeroList();
	}
	
	//---------------------------------
	// Button Callback Method
	//---------------------------------
	void OnClick_Button_Crystal()
	{
		// TryLock(0.4f) returning false drops this click while the touch lock is held.
		if(UITouchBlocker.TryLock(0.4f) == false)
			return;

		int numCrystal = Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eCrystal);
		// With no crystals left, the click becomes a purchase and the shop entry is stored in
		// m_ShopItemInfo. Guests buying with Cash must confirm in a yes/no dialog, guests with any
		// other cash type start no purchase, and other players buy at once. All buttons are then
		// deselected whether or not a purchase starts. With crystals in stock, the crystal button
		// just toggles.
		if(0 >= numCrystal)
		{
			for(int i=0; i<ShopManager.instance.FunctionItemInfoList.Count; ++i)
			{
				if(ShopManager.instance.FunctionItemInfoList[i].Type == ShopItem.eType.GrowthCrystal &&
					ShopManager.instance.FunctionItemInfoList[i].Index == 8)
				{
					m_ShopItemInfo = ShopManager.instance.FunctionItemInfoList[i];
					if(GameOption.isGuestLogin)
					{
						if(m_ShopItemInfo.CashType == ShopItem.eCashType.Cash)
						{
							PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"),OnBuyFunctionCrystal, null, LocaleString.Find("Level.Window.Yes"), LocaleString.Find("Level.Window.No"));
						}
					}
					else
					{						
						OnBuyFunctionCrystal();
					}
					break;
				}
			}
			Change_Button_Active(Player_Info.eGrowthPocketIndex.eNone);
		}
		else
			Change_Button_Active(Player_Info.eGrowthPocketIndex.eCrystal);
	}

	void OnClick_Button_Big_Crystal()
	{
		if(UITouchBlocker.TryLock(0.4f) == false)
			return;

		// Same flow as the crystal button, for the BigGrowthCrystal entry with Index 9. The
		// purchase still goes through OnBuyFunctionCrystal, which uses whichever entry was stored
		// in m_ShopItemInfo.
		int numBigCrystal = Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eBigCrystal);
		if(0 >= numBigCrystal)
		{
			for(int i=0; i<ShopManager.instance.FunctionItemInfoList.Count; ++i)
			{
				if(ShopManager.instance.FunctionItemInfoList[i].Type == ShopItem.eType.BigGrowthCrystal &&
					ShopManager.instance.FunctionItemInfoList[i].Index == 9)
				{
					m_ShopItemInfo = ShopManager.instance.FunctionItemInfoList[i];
					if(GameOption.isGuestLogin)
					{
						if(m_ShopItemInfo.CashType == ShopItem.eCashType.Cash)
						{
							PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"),OnBuyFunctionCrystal, null, LocaleString.Find("Level.Window.Yes"), LocaleString.Find("Level.Window.No"));
						}
					}
					else
					{						
						OnBuyFunctionCrystal();
					}
					break;
				}
			}
			Change_Button_Active(Player_Info.eGrowthPocketIndex.eNone);
		}
		else
			Change_Button_Active(Player_Info.eGrowthPocketIndex.eBigCrystal);
	}

	void OnClick_Button_Normal_Potion()
	{
		if(UITouchBlocker.TryLock(0.4f) == false)
			return;

		Change_Button_Active(Player_Info.eGrowthPocketIndex.eNormal);
	}

	void OnClick_Button_Rare_Potion()
	{
		if(UITouchBlocker.TryLock(0.4f) == false)
			return;

		Change_Button_Active(Player_Info.eGrowthPocketIndex.eRare);
	}

	void OnClick_Button_Unique_Potion()
	{
		if(UITouchBlocker.TryLock(0.4f) == false)
			return;

		Change_Button_Active(Player_Info.eGrowthPocketIndex.eUnique);
	}

    void OnClick_Button_Highest_Potion()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        Change_Button_Active(Player_Info.eGrowthPocketIndex.eHighest);
    }

	void OnBuyFunctionCrystal()
	{
		// Depends on a crystal click having set m_ShopItemInfo; its product id and shop type are
		// passed to the Google purchase.
		ShopManager.instance.Buy_Google(m_ShopItemInfo.StoreProductId, m_ShopItemInfo.shop_type);
	}

	IEnumerator CheckPurchasedItem()
	{
		// Any in-app purchase still reported as remaining triggers a notice. The consume step runs
		// through OnPurchasedItemConsumeOk when that confirm panel finishes hiding.
		GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
		if(purchased.Length > 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain",null);
			PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = this.OnPurchasedItemConsumeOk;
		}
		yield break;
	}

	void OnPurchasedItemConsumeOk()
	{
		// Queries again rather than reusing the earlier array, records only the first remaining
		// purchase per call, and passes an empty string as the last argument.
		GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
		if(purchased.Length > 0)
		{
			this.StartCoroutine(
				ShopManager.instance.OnPurchasedRecord_Google(
					purchased[0].SKU, 
					purchased[0].developerPayload, 
					purchased[0].orderId, 
					purchased[0].purchaseData, 
					purchased[0].signature,
					string.Empty));
		}
	}
	
}
