/*
 * Confirmation panel for buying stamina from a shop item, paid in gems or friendship points.
 * ItemInfo must be assigned before Start, which fills the message, price and currency icon from
 * the item's type and currency. Accepting a Stamina item runs a coroutine that checks the balance
 * and the stamina ceiling. The coroutine then runs ShopManager's purchase coroutine with the item
 * index, shows a notice, and hides the panel.
 */
using UnityEngine;
using System.Collections;
using System;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store_StaminaRecovery", "Anchor_Center")]
public class UIPanel_Store_StaminaRecovery : MonoBehaviour {
	
	public UILabel label_message;
	public UILabel Label_Price;
	public GameObject gem;
	public GameObject frShip;

	
	bool	blockClick			= false;
	/// <summary>
	/// Set by the opener before Start; UpdateInfo and every purchase path read it.
	/// </summary>
	public	ShopItemInfo ItemInfo {get;set;}
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_Store_StaminaRecovery>(this) ;
		UndoRoot.StackPanel<UIPanel_Store_StaminaRecovery>(this, false);
	}
	
	void OnDestroy()
	{
		label_message	= null;
		Label_Price		= null;
		gem				= null;
		frShip			= null;
		
		ItemInfo 		= null;
	}
	
	void UpdateInfo()
	{
		if(ItemInfo == null)
			return;
		// The gem icon is the default, and the friendship-point branch swaps it for the friendship
		// icon.
		gem.SetActive(			true		);
		frShip.SetActive(		false		);
		if(ItemInfo.Type==ShopItem.eType.Stamina)
		{
			if(ItemInfo.CashType == ShopItem.eCashType.FriendsPt)
			{
				label_message.text		= string.Format(LocaleString.Find("Shop.BuyStamina_FriendsPt"),
														ItemInfo.Price, ItemInfo.Quantity);
				Label_Price.color = Color.white;
				gem.SetActive(			false		);
				frShip.SetActive(		true		);
			}
			else
			{
				label_message.text		= string.Format(LocaleString.Find("Shop.BuyStamina"),
				                                        	ItemInfo.Price, ItemInfo.Quantity);
			}
		}
		else if(ItemInfo.Type==ShopItem.eType.StaminaPotion)
		{
			// Potion items describe a period instead of a quantity, so {1} receives
			// ItemInfo.Period.
			label_message.text		= string.Format( LocaleString.Find("Shop.BuyStaminaDay"),
			                                        ItemInfo.Price, ItemInfo.Period);
		}								
		Label_Price.text			= ItemInfo.Price.ToString();
	}
	void OnClick_Accept()
	{
		// Nothing in this class clears blockClick, so after one accept or close this instance
		// ignores further clicks.
		if(blockClick)	return; blockClick = true;
		if(ItemInfo.Type==ShopItem.eType.Stamina)
		{
			StartCoroutine(Coroutine_BuyStamina());	
		}
		else if(ItemInfo.Type==ShopItem.eType.StaminaPotion)
		{
		}		
	}
	void OnOpenGemShop()
	{
		if( PanelRoot.Contains<UIPanel_Store>())
			PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
		else
			PanelRoot.Show<UIPanel_GemShop>();	
	}
	
	IEnumerator Coroutine_BuyStamina()
	{
		
		// The balance checked depends on the item's currency: friendship points or gems.
		if(ItemInfo.CashType == ShopItem.eCashType.FriendsPt)
		{
			if(Player_Info.instance.Friendship_point < ItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.FriendShipPTShortage"), null);
				
				PanelRoot.Hide(this);
				yield break;
			}
		}	
		else
		{	
			if (Player_Info.instance.Gem < ItemInfo.Price)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),OnOpenGemShop);
				PanelRoot.Hide(this);
				yield break;
			}
		}
		
		// Refuses a purchase that would push the mission coin total to int.MaxValue or beyond.
		if ( Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current + ItemInfo.Quantity >= int.MaxValue  )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Mail.MaxStamana"),null);
			PanelRoot.Hide(this);
			yield break;
		}			
		
		// The notice follows once the ShopManager coroutine ends; this method checks no result
		// from it.
		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyStamina(ItemInfo.Index));	
		string message = string.Format(LocaleString.Find("Shop.BuyStamina_msg"),ItemInfo.Quantity);
		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(message,null,true);
		PanelRoot.Hide(this);				
	}
	
	/// <summary>
	/// Period-based variant: it makes the same gem check and ShopManager call, reports the period,
	/// and refreshes the store's coin display.
	/// </summary>
	IEnumerator Coroutine_BuyStaminaDay()
	{	
		if(Player_Info.instance.Gem < ItemInfo.Price)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),OnOpenGemShop);
			PanelRoot.Hide(this);
			yield break;
		}		

		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyStamina(ItemInfo.Index));	
		string message = string.Format(LocaleString.Find("Shop.BuyStaminaDay_msg"),ItemInfo.Period);
		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(message,null,true);
		
		if (PanelRoot.Contains<UIPanel_Store>())
		{
			PanelRoot.Get<UIPanel_Store>().Refresh_coin();
		}		
		
		PanelRoot.Hide(this);				
	}		
	void OnClick_Close()
	{
		
		if(blockClick)	return; blockClick = true;
		
		PanelRoot.Hide(this);		
	}
	
	void Start()
	{
	
		// Labels are filled once, on the first frame, from whatever ItemInfo holds at that moment.
		UpdateInfo();	
	
	}
}
