/*
 * Confirmation panel for buying extra slots with gems, in hero inventory, equipment inventory or
 * mail mode. UpdateInfo must be called first to store the shop item and mode and to fill the
 * labels. OnClick_Accept then starts a coroutine that checks the gem balance and the mode's cap,
 * runs the matching ShopManager purchase coroutine, and compares the count before and after to
 * report how many slots were added. blockClick stops repeated clicks, and the purchase coroutine
 * clears it before hiding the panel.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store_ExtendHeroInven", "Anchor_Center")]
public class UIPanel_Store_ExtendHeroInven : MonoBehaviour {
	public enum E_ExtendSlotMode
	{
		eHero		= 1,
		eEquipItem	= 2,
		eMail		= 3,
	}
	public UILabel label_message;
	public UILabel Label_Price;
	
	ShopItemInfo ItemInfo		= null; 
	bool	blockClick			= false;
	/// <summary>
	/// Picks the branch in the purchase coroutine; it stays eHero unless UpdateInfo sets it.
	/// </summary>
	E_ExtendSlotMode extendMode = E_ExtendSlotMode.eHero;
	void Awake()
	{
		PanelRoot.Register<UIPanel_Store_ExtendHeroInven>(this) ;
		UndoRoot.StackPanel<UIPanel_Store_ExtendHeroInven>(this, false);
	}
	
	void OnDestroy()
	{
		label_message	= null;
		Label_Price		= null;
		
		ItemInfo 		= null;
	}

	public void UpdateInfo(string i_Msg, ShopItemInfo info , E_ExtendSlotMode mode)
	{
		
		// A null item leaves the earlier item and mode in place; if none was ever set,
		// OnClick_Accept returns at once.
		if(info == null)
			return;
		
		ItemInfo 						= info;
		this.extendMode					= mode;	
		// i_Msg is a format string in which {0} receives the price and {1} the quantity.
		label_message.text				= string.Format( i_Msg, ItemInfo.Price, ItemInfo.Quantity);
		Label_Price.text				= ItemInfo.Price.ToString();
	}
	void OnClick_Accept()
	{
		if (ItemInfo == null )
			return;
		
		if(!UITouchBlocker.TryLock())
			return;
		
		// Only one purchase coroutine may run at a time; the coroutine clears the flag when it
		// finishes.
		if(blockClick)	return; blockClick = true;
		StartCoroutine( Coroutine_AcceptBuyHeroSlot() );
	}
	void OnOpenGemShop()
	{
		if( PanelRoot.Contains<UIPanel_Store>())
			PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
		else
			PanelRoot.Show<UIPanel_GemShop>();	
	
	}
	
	IEnumerator Coroutine_AcceptBuyHeroSlot()
	{
		// Gem shortage closes this panel and offers the gem shop instead of buying.
		if(Player_Info.instance.Gem < ItemInfo.Price)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),OnOpenGemShop);
			this.blockClick = false;
			PanelRoot.Hide(this);
			yield break;
		}		
	
		switch (this.extendMode) 
		{
		case E_ExtendSlotMode.eHero:
			int heroSlotSount		= (int)Player_Info.instance.HeroSlotCount;
			int heroSlotSountMax	= (int)Player_Info.instance.HeroSlotCount_Max;
			// At the cap, no server call is made; the player only sees a notice and the panel
			// closes.
			if ( heroSlotSount >= heroSlotSountMax )
			{
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.NotExtendInven"), null);
				
				this.blockClick = false;
				PanelRoot.Hide< UIPanel_Store_ExtendHeroInven>();
				yield break;
			}		
			yield return StartCoroutine( ShopManager.instance.Coroutine_BuyHeroSlot());	
			
            // Reuses heroSlotSount as the number added: 40 before and 45 after gives 5. Zero means
            // nothing changed, and the panel closes without a notice.
            heroSlotSount = (int)Player_Info.instance.HeroSlotCount - heroSlotSount;
            if (heroSlotSount != 0)
            {
				if (PanelRoot.Contains<UIPanel_Inventory>())
				{
					PanelRoot.Get<UIPanel_Inventory>().ReFreshHeroList();
				}
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Shop.Inven") + " " + heroSlotSount.ToString() + LocaleString.Find("Shop.ExtendMessage"), null, true);
                this.blockClick = false;
                PanelRoot.Hide<UIPanel_Store_ExtendHeroInven>();
            }
            else
            {
                this.blockClick = false;
                PanelRoot.Hide<UIPanel_Store_ExtendHeroInven>();
            } 	
			break;
		case E_ExtendSlotMode.eEquipItem:
			int equipItemSlotSount = Player_Info.instance.EquipItemSlotCount;
			int equipItemSlotSountMax	= Player_Info.instance.EquipItemSlotCount_Max;
			if ( equipItemSlotSount >= equipItemSlotSountMax )
			{
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.NotExtendInven"), null);

				this.blockClick = false;
				PanelRoot.Hide(this);
				yield break;
			}		
			yield return StartCoroutine( ShopManager.instance.Coroutine_BuyEquipItemSlot());	
			
			// Same before/after difference as the hero branch, applied to the equipment slot
			// count.
			equipItemSlotSount = Player_Info.instance.EquipItemSlotCount - equipItemSlotSount;
			if (equipItemSlotSount != 0)
			{
				if (PanelRoot.Contains<UIPanel_EquipItemInventory>())
				{
					PanelRoot.Get<UIPanel_EquipItemInventory>().ReFreshEquipItemList(true);
				}
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Shop.Inven") + " " + equipItemSlotSount.ToString() + LocaleString.Find("Shop.ExtendMessage"), null, true);
			
				this.blockClick = false;
				PanelRoot.Hide(this);
			}
			else
			{
				this.blockClick = false;
				PanelRoot.Hide(this);
			} 				
			break;
		case E_ExtendSlotMode.eMail:
			int cur_Mail_Slot_Count = Player_Info.instance.Mail_Current_Count;
			// The cap for mail comes from MailManager rather than from Player_Info.
			int limited_Mail_Slot_Count = MailManager.instance.Limited_Mail_Count;
			if ( cur_Mail_Slot_Count >= limited_Mail_Slot_Count )
			{
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.NotExtendMail"), null);

				this.blockClick = false;
				PanelRoot.Hide(this);
				yield break;
			}		
			yield return StartCoroutine( ShopManager.instance.Coroutine_BuyMailSlot());	
			
			// Mail count after the purchase minus the count before; only a nonzero result
			// refreshes the list and shows the notice.
			int added_Count = Player_Info.instance.Mail_Current_Count - cur_Mail_Slot_Count;
			if (added_Count != 0)
			{
				if (PanelRoot.Contains<UIPanel_Mail>())
				{
					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
				}
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Shop.Mail") + " " + added_Count.ToString() + LocaleString.Find("Shop.ExtendMessage"), null, true);
			
				
			}
			// In mail mode the flag is cleared and the panel hidden whether or not anything was
			// added.
			this.blockClick = false;
			PanelRoot.Hide(this);				
			break;
		}			
		
	}
	
	void OnClick_Close()
	{
		
		// Ignored while a purchase is running, because blockClick is true during it.
		if(blockClick)	return; blockClick = true;
		
		PanelRoot.Hide(this);		
	}
	
}
