/*
 * Shows one reward from the Electro event dungeon's coin shop and runs its purchase. UpdateInfo
 * copies title, description, price and sprite from EventDungeon_RewardInfo. OnClick_Buy checks the
 * Electro coin balance and shows a yes/no prompt. OnBuy_OK then starts a coroutine that sends the
 * purchase through an encrypted web call, handles error codes, refreshes mail, stores the
 * remaining coins and confirms. The use flag stops a second purchase coroutine from starting while
 * one is running.
 */
using UnityEngine;
using System.Collections;
using GameEnum;
using System.Collections.Generic;

public class UIItem_EventDoungeonReward : cUIScrollListBase
{
	public UILabel label_Title;
	public UILabel label_Desc;
	public UILabel label_Coin;
	
	public UITextureFromAssetBundle sprite_Item;
	
	public MailBoxShopInfo EventDungeon_RewardInfo = null;
	
	/// <summary>
	/// Set while the purchase coroutine runs; OnBuy_OK does nothing while it is true.
	/// </summary>
	bool use = false;
	public override void OnDestroy()
	{
		base.OnDestroy();
		label_Title = null;
		label_Desc = null;
		label_Coin = null;
		sprite_Item = null;
		EventDungeon_RewardInfo = null;
	}
	
	public void UpdateInfo()
	{
		if(EventDungeon_RewardInfo == null) return;
		
		label_Desc.text = EventDungeon_RewardInfo.Desc;	
		label_Title.text = EventDungeon_RewardInfo.Title;
		
		label_Coin.text = EventDungeon_RewardInfo.Price.ToString();
		
		sprite_Item.spriteName = EventDungeon_RewardInfo.SpriteName;
	}
	
	/// <summary>
	/// Returns without acting when UITouchBlocker.TryLock(0.4f) refuses the lock, which throttles
	/// rapid repeated taps.
	/// </summary>
	public void OnClick_Buy()
	{
		if(UITouchBlocker.TryLock(0.4f) == false) return;
		
		// Local balance check against the Electro entry; the server checks again, and its shortage
		// codes are handled in the coroutine.
		if(Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].coin < EventDungeon_RewardInfo.Price)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.EventStoneShortage"),null);	
			return;
		}
		
		// "{0:#,0}" adds group separators, so a price of 12000 prints as "12,000" in a culture
		// that uses commas.
		string priceString = string.Format("{0:#,0}", EventDungeon_RewardInfo.Price);
		string message = string.Format(LocaleString.Find("Shop.UseEventStone"), priceString);	
		
		PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, 
				EventDungeon_RewardInfo.Price, 
				UIPanel_Message_YesNo_UseGoods.Type.eEventStone, OnBuy_OK, null, string.Empty, string.Empty);	
	}
	
	void OnBuy_OK()
	{
		if(use == true)	return;
		
		StartCoroutine(Coroutine_P_MAILBOX_EVENT_COIN_SHOP_C());
	}
	
	IEnumerator Coroutine_P_MAILBOX_EVENT_COIN_SHOP_C()
	{	
		use = true;
		
		// Ends the coroutine when EventDungeonMap has no entry for the current event mode.
		if(Player_Info.instance.EventDungeonMap.ContainsKey(Player_Info.instance.CurrentEventDungeonMode) == false)
			yield break;
		
		// The row Index is 1-based. Index may equal shopInfo.Length, and the lookup below
		// subtracts one, so Index 3 with three entries reads shopInfo[2].
		if(EventDungeon_RewardInfo.Index > Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].shopInfo.Length)
			yield break;
		
		// The server receives the shop entry's own Index, not the row's position.
		int ShopIndex = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].shopInfo[EventDungeon_RewardInfo.Index-1].Index;
		DebugEditor.Log("P_MAILBOX_EVENT_COIN_SHOP_C ShopIndex = " + ShopIndex);
		
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		// The encryption header goes onto the service before the encrypted call is built.
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		// call 함수 리턴 대기
		
		CoroutineExention.Coroutine<o_mailbox_event_coin_shop_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_event_coin_shop_c, i_mailbox_event_coin_shop_c,Mailbox>(webFacade, 
				webFacade.Service.P_MAILBOX_EVENT_COIN_SHOP_C, 
				webFacade.Service.BeginSP_CALL_RAW, 
				webFacade.Service.EndSP_CALL_RAW,
		  new i_mailbox_event_coin_shop_c
		{
		              i_user_no = Player_Info.instance.User_no, i_event_key = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].eventKey, i_shop_info_index = ShopIndex
		             }
		);
		
	    yield return arEncrypt.coroutine;
		
		o_mailbox_event_coin_shop_c output = arEncrypt.Value;		
		// Any failure clears use so the player can try again. Not-found or not-open codes clear
		// the Electro entry, and coin shortages show a message. Any other code goes to
		// RootScript.HandleLogicErrorWebService.
		if (output.o_result != (int)WebErrorCode.NoError)
		{
            use = false;
            switch ((WebErrorCode)output.o_result)
            {
            case WebErrorCode.SQL_EVENT_DUNGEON_NOT_FOUNT:
            case WebErrorCode.SQL_EVENT_NOT_OPEN:
                Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].Clear();
                break;
            case WebErrorCode.SQL_NOT_ENOUGH_EVENT_COIN:
            case WebErrorCode.SQL_NOT_ENOUGH_EVENT_COIN_SHOP:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.NotEnough"),null);
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
            }
			yield break;
		}
		
	    // 아이템 갱신
	    yield return StartCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
		
	    // 코인 갱신
		Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].coin = output.o_remain_event_coin;
       	
        // 구매 완료!
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDoungeonItem.Msg"), null);
		
		// Cleared only after the mail refresh, coin update and confirmation, so no new purchase
		// starts while the success path is still running.
		use = false;
	}
}
