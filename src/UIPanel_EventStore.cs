/*
 * Drives the event store panel: on start it shows the player's currency balances, fills a
 * scrolling grid with one item widget per event store entry, and shows the event's remaining time.
 * Update refreshes the stamina label and the timer about once a second, and TimeCheck closes any
 * open purchase dialog and shows a closing notice once the time runs out. A purchase flows from
 * BuyFunction (confirm dialog) to BuyItem (balance check) to the server coroutine. m_ShopItemInfo
 * holds the selected item between these steps, and DoNotBuyItem clears it when the player
 * declines.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Store/Panel_EventStore", "Anchor_Center")]
public class UIPanel_EventStore : MonoBehaviour {
	public UIDraggablePanel Shop_DragPanel;
	public GameObject Shop_Grid;
	public GameObject Shop_Item_Prefab;

	public UILabel Label_Timer;

	public UILabel Label_Karma;
	public UILabel Label_SoulStone;
	public UILabel Label_randomTicket;
	public UILabel Label_stamina;

	/// <summary>
	/// Item chosen in BuyFunction; BuyItem and Coroutine_P_MAILBOX_PERIOD_SHOP_C read it later, so
	/// it must stay set until the server reply is handled.
	/// </summary>
	private ShopItemInfo m_ShopItemInfo;
	
	/// <summary>
	/// Seconds gathered since the last refresh in Update; reset to zero once it reaches activeTime.
	/// </summary>
	float delaTime;
	/// <summary>
	/// Passed to the closing notice in TimeCheck along with the close callback.
	/// </summary>
	float fEndTimer = 10f;
	float activeTime = 1f;
	
	string Remain_Event_Time
	{
		get
		{
			// Builds the localized remaining-time prefix followed by each nonzero unit, so 1 day,
			// 0 hours, 5 minutes, 0 seconds gives prefix, "1", day word, "5", minute word, with
			// the zero units left out.
			StringBuilder arString = new StringBuilder();
			TimeSpan ar = Player_Info.instance.EventStoreRemainTime;		
			arString.Append(LocaleString.Find("Common.RemainTime"));
			arString.Append(" ");

			// Once the event has expired, only the prefix and a trailing space are returned.
			if(0 >= ar.TotalSeconds)
			{
				arString.Append(string.Empty);
				return arString.ToString();
			}
			
			if(0 != ar.Days)
			{
				arString.Append(ar.Days.ToString());
				arString.Append(LocaleString.Find("Common.Day"));
				arString.Append(" ");
			}

			if(0 != ar.Hours)
			{
				arString.Append(ar.Hours.ToString());
				arString.Append(LocaleString.Find("Common.Hour"));
				arString.Append(" ");
			}
			
			if(0 != ar.Minutes)
			{
				arString.Append(ar.Minutes.ToString());
				arString.Append(LocaleString.Find("Common.Minute"));
				arString.Append(" ");
			}

			if(0 != ar.Seconds)
			{
				arString.Append(ar.Seconds.ToString());
				arString.Append(LocaleString.Find("Common.Second"));
			}
			
			return arString.ToString();
		}
	}

	#region Initailize, Destroy, Close

	void Awake()
	{
		// Registers the panel with PanelRoot and passes OnClick_Button_Close to UndoRoot along
		// with this panel.
		PanelRoot.Register( this );
		UndoRoot.StackCommand(this, OnClick_Button_Close, false);
	}

	void OnDestroy()
	{
		// Drops the references to scene objects and to the selected item when the panel is
		// destroyed.
		Shop_DragPanel = null;
		Shop_Grid = null;
		Shop_Item_Prefab = null;
		Label_Timer = null;
		Label_Karma = null;
		m_ShopItemInfo = null;

		Label_SoulStone = null;
		Label_randomTicket = null;
		Label_stamina = null;
	}

	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	void Start()
	{
		// The "#,0" format adds thousands separators, so 12345 is shown as "12,345".
		Label_Karma.text = string.Format("{0:#,0}", Player_Info.instance.Karma);

		Label_SoulStone.text = string.Format("{0:#,0}", Player_Info.instance.SoulStone);
		Label_randomTicket.text = string.Format("{0:#,0}", Player_Info.instance.RandomEvolutionTicket);
		Label_stamina.text = string.Format("{0:#,0}", Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current);
		
		StartCoroutine(Coroutine_CreateEventShopInfo());
		
		// Called once here so the timer label is filled before Update's first one-second tick.
		TimeCheck();
	}

	IEnumerator Coroutine_CreateEventShopInfo()
	{
		// The grid is filled only once; if it already has children, the scroll position is reset
		// and nothing is rebuilt.
		if (0 < Shop_Grid.transform.childCount)
		{
			Shop_DragPanel.ResetPosition();
			yield break;
		}

		if (0 == ShopManager.instance.EventStoreList.Count)
		{
			// Fetches the event store list first if it is still empty, then waits for that fetch
			// to finish before building widgets.
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateEventShopInfoList());
		}

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_DragPanel.gameObject);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		// widgetsAreStatic is turned off while children are added and restored to its old value
		// after Refresh at the end.
		panel.widgetsAreStatic = false;

		GameObject go = null;
		ShopItemInfo arItem = null;

		for (int i = 0; i < ShopManager.instance.EventStoreList.Count; i++)
		{
			arItem = ShopManager.instance.EventStoreList[i];
			
			// Null entries in the list get no widget, so the grid can have fewer children than the
			// list has entries.
			if (null != arItem)
			{
				go = NGUITools.AddChild(Shop_Grid, Shop_Item_Prefab);
				go.GetComponent<UIEvent_Mileage_ShopItem>().shopItemInfo = arItem;
				go.GetComponent<UIEvent_Mileage_ShopItem>().UpdateInfo();
			}
		}

		Shop_DragPanel.ResetPosition();
		Shop_Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	void Update()
	{
		delaTime += Time.deltaTime;
		// Throttles the refresh to once per activeTime (1 second). The counter is reset to zero
		// rather than reduced, so leftover time is dropped.
		if( delaTime < activeTime )
		return;
		
		delaTime = 0;
		Label_stamina.text = string.Format("{0:#,0}", Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current);
		TimeCheck();
	}
	#endregion
	
	private void TimeCheck()
	{
		if (null != Label_Timer)
			Label_Timer.text = Remain_Event_Time;

		// Runs only after time has expired and while no closing notice is already shown, so the
		// notice is not stacked again on later ticks.
		if (0 >= Player_Info.instance.EventStoreRemainTime.TotalSeconds &&
			false == PanelRoot.Contains<UIPanel_Message_CloseAnotherPanel>())
		{
			// The goods dialog is checked on its own; of the gem, confirm and yes/no dialogs, only
			// the first one found in that order is hidden.
			if( PanelRoot.Contains<UIPanel_Message_YesNo_UseGoods>() )
				PanelRoot.Hide<UIPanel_Message_YesNo_UseGoods>();
			
			if( PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>() )
				PanelRoot.Hide<UIPanel_Message_YesNo_UseGem>();
			else
			if( PanelRoot.Contains<UIPanel_Message_Confirm>() )
				PanelRoot.Hide<UIPanel_Message_Confirm>();
			else
			if( PanelRoot.Contains<UIPanel_Message_YesNo>() )
				PanelRoot.Hide<UIPanel_Message_YesNo>();
			
			PanelRoot.Show<UIPanel_Message_CloseAnotherPanel>().ShowMessage(LocaleString.Find("Shop.EventShop.MessageBox"), OnClick_Button_Close, fEndTimer);
			// Marks the event store as closed in player state once the notice is shown.
			Player_Info.instance.EventStoreOpen = false;
		}
	}
	
	void OnOpenGemShop()
	{		
		PanelRoot.Show<UIPanel_GemShop>();
	}
	
	public void BuyFunction(ShopItemInfo shopItemInfo)
	{
		// 남은시간이 0보다 클 때만.
		if (0 < Player_Info.instance.EventStoreRemainTime.TotalSeconds)
		{
			m_ShopItemInfo = shopItemInfo;
			string strMsg = LocaleString.Find("Shop.EventShop.AksBuyItem");
			strMsg = strMsg.Replace("{Title}", m_ShopItemInfo.TitleKey);
			
			// Gem prices use their own dialog, and every other listed currency uses the goods
			// dialog with a matching type. A cash type not listed shows nothing, but
			// m_ShopItemInfo is still set.
			switch (m_ShopItemInfo.CashType)
			{
			case ShopItem.eCashType.Gold:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMsg, shopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eGold, BuyItem, DoNotBuyItem, string.Empty, string.Empty );
				break;
			case ShopItem.eCashType.HonorPt:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMsg, shopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eHonor, BuyItem, DoNotBuyItem, string.Empty, string.Empty );
				break;
			case ShopItem.eCashType.FriendsPt:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMsg, shopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eFriendsPT, BuyItem, DoNotBuyItem, string.Empty, string.Empty );
				break;
			case ShopItem.eCashType.Karma:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMsg, shopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.karama, BuyItem, DoNotBuyItem, string.Empty, string.Empty );
				break;
			case ShopItem.eCashType.SoulStone:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMsg, shopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eSoulStone, BuyItem, DoNotBuyItem, string.Empty, string.Empty);
				break;
			case ShopItem.eCashType.Stamina:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMsg, shopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eStamina, BuyItem, DoNotBuyItem, string.Empty, string.Empty);
				break;
			case ShopItem.eCashType.RandEvolutionTicket:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMsg, shopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eRandomEvolutionTicket, BuyItem, DoNotBuyItem, string.Empty, string.Empty);
				break;
			case ShopItem.eCashType.Gem:
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(strMsg, shopItemInfo.Price, BuyItem, DoNotBuyItem, string.Empty, string.Empty );
				break;
			}
		}
	}
	
	private void BuyItem()
	{
		// Balances are checked on the client before any server call; a shortage shows a message
		// and stops the purchase.
		switch (m_ShopItemInfo.CashType)
		{
		case ShopItem.eCashType.Gold:
			if(Player_Info.instance.Gold < m_ShopItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.GoldShortage"), null);
				return;
			}
			break;
		case ShopItem.eCashType.Gem:
			if(Player_Info.instance.Gem < m_ShopItemInfo.Price)
			{
				// 젬이 부족합니다. 젬을 구입하시겠습니까?
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			break;
		case ShopItem.eCashType.Karma:
			if(Player_Info.instance.Karma < m_ShopItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.KarmaShortage"), null);
				return;
			}
			break;
		case ShopItem.eCashType.HonorPt:
			if(Player_Info.instance.Honor_point < m_ShopItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"), null);
				return;
			}
			break;
		case ShopItem.eCashType.SoulStone:
			if(Player_Info.instance.SoulStone < m_ShopItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.SoulStoneShortage"), null);
				return;
			}
			break;
		case ShopItem.eCashType.FriendsPt:
			if(Player_Info.instance.Friendship_point < m_ShopItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.FriendShipPTShortage"), null);
				return;
			}
			break;
		case ShopItem.eCashType.Stamina:
			if(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < m_ShopItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStamina"), null );
				return;
			}
			break;
		case ShopItem.eCashType.RandEvolutionTicket:
			if (Player_Info.instance.RandomEvolutionTicket < m_ShopItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketNotOwnConfirm"), null);
				return;
			}
			break;
		// Any cash type without a balance check never reaches the server.
		default:		
			return;
		}
		StartCoroutine(Coroutine_BuyEventItem());
	}
	
	private void DoNotBuyItem()
	{
		// Clears the selection when the player declines in the confirm dialog.
		m_ShopItemInfo = null;
	}
	
	private IEnumerator Coroutine_BuyEventItem()
	{
		// The loading lock stays in place while the server request is pending and is released when
		// the request coroutine ends.
		using (new UISyncLoadingLocker()) 
		{
			yield return StartCoroutine(Coroutine_P_MAILBOX_PERIOD_SHOP_C());
		}
	}
	
	private IEnumerator Coroutine_P_MAILBOX_PERIOD_SHOP_C()
	{
		WebServiceFacade<Shop> c = new WebServiceFacade<Shop>();
		// Request sent with the player's user number and the selected item's index, through the
		// encrypted service call helper.
		c.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_mailbox_period_shop_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_period_shop_c, i_mailbox_period_shop_c, Shop>
		(
			c,
			c.Service.P_MAILBOX_PERIOD_SHOP_C,
			c.Service.BeginSP_CALL_RAW,
			c.Service.EndSP_CALL_RAW,
			
			new i_mailbox_period_shop_c
			{
				i_user_no	= Player_Info.instance.User_no,
				i_index 	= this.m_ShopItemInfo.Index
			}
		);
		
		yield return arEncrypt.coroutine;
		
		o_mailbox_period_shop_c output = arEncrypt.Value;
		
		// A nonzero result means failure: touch input is turned back on, the error goes to the
		// shared web service handler, and no balances or labels change.
		if (output.o_result != 0)
		{
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
		
		// 메일 체크
		yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
		
		string strResult = LocaleString.Find("Shop.EventShop.BuyItem");
		strResult = strResult.Replace("{Title}", m_ShopItemInfo.TitleKey);

		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(strResult, null);

		// Local balances are overwritten with the server's current values instead of subtracting
		// the price on the client.
		Player_Info.instance.Gold					= output.o_cur_money;
		Player_Info.instance.Karma					= output.o_cur_karma;
		Player_Info.instance.Honor_point			= output.o_cur_honor;
		Player_Info.instance.Gem					= (uint)output.o_cur_gemstone;

		Player_Info.instance.SoulStone				= (uint)output.o_cur_soul_stone;
		Player_Info.instance.RandomEvolutionTicket	= (uint)output.o_cur_rand_evolution_ticket;
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_stamina, output.o_passed_sec);
		
		int remainCount = 0;
		// RemainCount is EventStoreMaxCount minus the server count, with a floor of 0; with a max
		// of 5 and a server count of 3 it becomes 2, and with a server count of 6 it becomes 0.
		remainCount = Player_Info.instance.EventStoreMaxCount - output.o_remain_count;
		if (0 < remainCount)
		{
			m_ShopItemInfo.RemainCount = remainCount;
		}
		else
		{
			m_ShopItemInfo.RemainCount = 0;
		}
		
		// The item counts as sold out when the server's count is zero or less.
		m_ShopItemInfo.SoldOut = (output.o_remain_count > 0) ? false : true;
		
		Label_Karma.text = string.Format("{0:#,0}", Player_Info.instance.Karma);
		
		Label_SoulStone.text = string.Format("{0:#,0}", Player_Info.instance.SoulStone);
		Label_randomTicket.text = string.Format("{0:#,0}", Player_Info.instance.RandomEvolutionTicket);
		Label_stamina.text = string.Format("{0:#,0}", Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current);
		
		// Redraws every item widget, not only the one bought, so each shows its updated info.
		Update_BuyItemList();
	}
	
	private void Update_BuyItemList()
	{
		int childCount = Shop_Grid.transform.childCount;
		
		if(0 >= childCount)
			return;
		
		for(int i = 0; i < childCount; i++)
		{
			Transform ar = Shop_Grid.transform.GetChild(i);
			
			if(null == ar)
				continue;
			
			GameObject arGo = ar.gameObject;
			
			if(null == arGo)
				continue;
			
			// Inactive, missing or component-less children are skipped; the rest refresh from
			// their own shopItemInfo.
			if(!arGo.activeSelf)
				continue;
			
			UIEvent_Mileage_ShopItem arShopItem = arGo.GetComponent<UIEvent_Mileage_ShopItem>();
			
			if(null == arShopItem)
				continue;		
			
			arShopItem.UpdateInfo();
		}
	}
}
