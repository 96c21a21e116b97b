/*
 * Buys gold with gems. BuyGold asks the player to confirm the gem cost, and the confirm callback
 * BuyGold_OK starts a coroutine. That coroutine checks the gem balance and calls the shop web
 * service through the encrypting facade. It then writes the returned gem and gold totals into
 * Player_Info and reports the amount gained. The flag buttion_clickBuy blocks new purchases while
 * the coroutine runs, and it is cleared on each of its return paths and again on enable.
 */
using UnityEngine;
using System.Collections;

public class UIPanel_Store_BuyGold : MonoBehaviour { 
	private bool buttion_clickBuy;
	
	private void Awake()
	{
		
	}
	
	/// <summary>
	/// Gem cost saved by BuyGold so that BuyGold_OK, which takes no arguments, can pass it on.
	/// </summary>
	int gem=0;
	public void BuyGold(int i_gem , int i_quantity)
	{
		
		if(!UITouchBlocker.TryLock())
			return;
		if(buttion_clickBuy)
			return;
		this.gem	= i_gem;	
		// Digit-grouped quantity with no decimals, e.g. 15000 shows as 15,000 in an English
		// culture.
		string strQtity = string.Format("{0:n0}", i_quantity);
   
        string msg = string.Format(LocaleString.Find("Shop.Gold.Buy"), i_gem, strQtity);
		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, i_gem, BuyGold_OK);
		
			
	} 
	public void BuyGold_OK()
	{
		StartCoroutine(Coroutine_BuyGold( this.gem));	
	}
	private void OnOpenGemShop()
	{
		if( PanelRoot.Contains<UIPanel_Store>())
			PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
		else
			PanelRoot.Show<UIPanel_GemShop>();	
	}
	private IEnumerator  Coroutine_BuyGold(int i_gem)
	{
		this.buttion_clickBuy	= true;
		// Local balance check before any server call; on a shortage the player is offered the gem
		// shop instead.
		if(Player_Info.instance.Gem < i_gem)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),OnOpenGemShop);
			this.buttion_clickBuy	= false;
			yield break;
		}
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;

		CryptoFacade.serviceMethod<o_game_record_add_money_use_gemstone, i_game_record_add_money_use_gemstone> service = webFacade.Service.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE;
        CryptoFacade.encryptServiceMethod encryptBegin = webFacade.Service.BeginSP_CALL_RAW;
        CryptoFacade.encryptServiceMethodEnd encryptEnd = webFacade.Service.EndSP_CALL_RAW;
        i_game_record_add_money_use_gemstone input = new i_game_record_add_money_use_gemstone();
        input.i_user_no = Player_Info.instance.User_no;
		input.i_gem_stone_sub	= i_gem;
        CoroutineExention.Coroutine<o_game_record_add_money_use_gemstone> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_record_add_money_use_gemstone, i_game_record_add_money_use_gemstone , Shop>(webFacade, service, encryptBegin, encryptEnd, input);

		yield return arEncrypt.coroutine;			
		o_game_record_add_money_use_gemstone output = arEncrypt.Value;
		// A nonzero result means the purchase failed and the balances are left untouched. Code
		// 220421001 skips the generic error handler, and every other code goes to it.
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
			case 220421001:
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;
			}
			
			this.buttion_clickBuy	= false;
			yield break;
		}
		// The gain must be taken before Gold is overwritten: old 1,000 and returned 6,000 give
		// 5,000, which is shown and sent to the quest update.
		long gold = output.o_cur_money - Player_Info.instance.Gold;
		Player_Info.instance.Gem		= (uint)output.o_cur_gem_stone;
		Player_Info.instance.Gold		= output.o_cur_money;
		string szMsg =string.Format("{0:n0}",gold);
		szMsg = szMsg + LocaleString.Find("Shop.BuyGoldMessage");
		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg,null,true);
		this.buttion_clickBuy	= false;
		
		// Quest progress and the store coin refresh wait until the notice panel has been closed.
		while(PanelRoot.Contains<UIPanel_Message_Notice>()) 
			yield return new WaitForEndOfFrame();
		
		QuestManager.instance.GetGold_QuestUpdate((int)gold);
		
		if (PanelRoot.Contains<UIPanel_Store>())
		{
			PanelRoot.Get<UIPanel_Store>().Refresh_coin();
		}		
	}
	
	private void OnEnable()
	{
		// Re-enabling clears the flag, so a purchase coroutine stopped by disabling the object
		// does not leave buying locked.
		buttion_clickBuy		= false;	
	}
	
}
