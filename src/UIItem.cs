/*
 * Draws one hero slot in a scrolling hero list and routes taps on it to whichever panel the
 * select-character scene's current state points to. UpdateInfo redraws the whole slot from
 * heroInfo as a null slot, an empty slot, a buy-slot button or a hero card. The three
 * Update_Item_* methods refresh only the overlays from the hero's used, selected, choiced,
 * new_hero, event_skill and IsCharDeleteLock flags. OnClickItem reads the scene state from the
 * receiver cached in Awake, changes those flags along with the owning panel's lists, then calls
 * the refresh methods so the overlays match. The flags live on the HeroInfo object rather than the
 * slot, so a later UpdateInfo draws the same selection state again.
 */
using UnityEngine;
using System;

public class UIItem : cUIScrollListBase
{
	public GameObject   BuyMode;
	public GameObject   ItemMode;		// Mode 가 Empty상태면 visible 객체가 아님.
	public GameObject   EmptyMode;
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Frame;
	public UITypeIcon typeIcon;
	public UIClassIcon classIcon;
	public UIOwnParty ownParty;
	public UILabel label_LV;
	public UILabel label_add;		// 강화치.
	/// <summary>
	/// Shown by Update_Item_State only for a selected hero that is not in use, together with
	/// select.
	/// </summary>
	public GameObject sprite_Select;	// 선택표시
	/// <summary>
	/// Mirrors heroInfo.choiced through Update_Item_ChoicedCheck, independent of the selected flag.
	/// </summary>
	public GameObject sprite_Choice;	// 선택표시
	public GameObject select;
	public UILabel		Label_Price;
	public GameObject   sprite_new;
	public GameObject	sprite_event;
	public GameObject	sprite_Lock;

	/// <summary>
	/// Cached in Awake and read by Update_Item_State and OnClickItem, so neither may run before
	/// Awake.
	/// </summary>
	UIEventReceiver_SelectCharState m_SelectCharState;

	HeroInfo m_heroInfo;
	public HeroInfo heroInfo {
		get{ return m_heroInfo;}
		set{ m_heroInfo = value;}
	}

	/// <summary>
	/// Drops every scene reference after the base cleanup, so nothing here may be touched once the
	/// slot is destroyed.
	/// </summary>
	public override void OnDestroy ()
	{
		base.OnDestroy ();
		BuyMode = null;
		ItemMode = null;
		EmptyMode = null;
		sprite_Item = null;
		sprite_Frame = null;
		typeIcon =null;
		classIcon = null;
		ownParty = null;
		label_LV = null;
		label_add = null;
		sprite_Select = null;
		sprite_Choice = null;
		select = null;
		Label_Price = null;
		sprite_new = null;
		sprite_event = null;
		sprite_Lock = null;
		m_heroInfo = null;
	}

	void Awake()
	{
		// Assumes the select-character scene singleton already exists when the slot wakes;
		// otherwise this line throws.
		m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
	}

	public void UpdateInfo()
	{
		// Three cases: no record at all, a record flagged empty, and a filled record that is
		// either a buy-slot button or a hero.
		if(m_heroInfo == null || m_heroInfo.empty)
		{
			// A null record hides the overlays and clears the labels but leaves BuyMode, ItemMode
			// and EmptyMode as they were.
			if(m_heroInfo == null)
			{
				select.SetActive(false);
				classIcon.gameObject.SetActive(false);
				typeIcon.gameObject.SetActive(false);
				ownParty.gameObject.SetActive(false);
				sprite_Item.spriteName = "000";
				sprite_Select.SetActive(false);
				sprite_Choice.SetActive(false);
				sprite_new.SetActive (false);
				sprite_event.SetActive (false);
				sprite_Lock.SetActive (false);
				label_LV.text = string.Empty;
				label_add.text = string.Empty;
			}
			else
			{
				// An empty record shows only the EmptyMode object.
				EmptyMode.SetActive(true);
				ItemMode.SetActive(false);
				BuyMode.SetActive(false);
			}
		}
		else
		{
			EmptyMode.SetActive(false);
			// A filled record shows exactly one of ItemMode or BuyMode, chosen by isBuySlotBtn.
			ItemMode.SetActive(m_heroInfo.isBuySlotBtn == false);
			BuyMode.SetActive(m_heroInfo.isBuySlotBtn == true);
			
			if(m_heroInfo.isBuySlotBtn == true)
			{
				// The price comes from record 3 of Table_Shop_Info; if that record is missing, the
				// label gets the fixed text "50" and the method returns.
				var tableShopInfo = GameKernel.GameDatabase.FindRecord("Table_Shop_Info", 3) as Record_ShopInfo;
				if(tableShopInfo == null)
				{
					Label_Price.text = "50";
					return;
				}
				// Every ExtendInven entry overwrites the label, so the last match wins; with no
				// match, the label keeps its previous text.
				foreach(ShopItem tempVar in tableShopInfo.ShopItemList)
				{
					if(tempVar.Type == ShopItem.eType.ExtendInven)
					{
						Label_Price.text = tempVar.Price.ToString();
					}
				}
			}
			//아이템들...
			else
			{
				typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
				classIcon.SetHeroClass (m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
				sprite_Frame.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
				sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
				label_LV.text = "Lv."+m_heroInfo.lv;
				// A transcended hero (transcend_Step above 0) gets a purple level label, and any
				// other hero gets yellow.
				if(0 < m_heroInfo.transcend_Step)
				{
					label_LV.color = Player_Info.color_pupple;
				}
				else
				{
					label_LV.color = Player_Info.color_yellow;
				}
				// Enchant level 3 gives "+3"; zero or a negative level leaves the label empty.
				if (0 < m_heroInfo.enchant_lv) {
					label_add.text = "+" + m_heroInfo.enchant_lv.ToString ();
				}
				else {
					label_add.text = string.Empty;
				}
				
				// Order matters: Update_Item_State clears new_hero for a used hero before
				// Update_Item_New reads it, so a hero in use never shows the new badge.
				Update_Item_State ();
				Update_Item_ChoicedCheck ();
				Update_Item_New();
			}
		}
	}

	void OnClickItem()
	{
		// Taps are ignored while UITouchBlocker refuses the lock; the Unlock calls below release
		// the lock taken here.
		if(UITouchBlocker.TryLock(0.4f) == false) return;
		if(m_heroInfo == null)
		{
			return;
		}
		
		if(m_heroInfo.empty == true)
		{
			UITouchBlocker.Unlock();
			return;
		}
		//연습중인 영웅은 클릭이 불가능하다. 이제 클릭할 필요가 없다.
		if (heroInfo.IsPractiseHero == true) {
			UITouchBlocker.Unlock ();
			return;
		}

		// Visit is handled alone; every other state first clears the hero's new flag and then
		// branches on the state.
		UIEventReceiver_SelectCharState.eState currentState = m_SelectCharState.CurrentState;
		if(currentState == UIEventReceiver_SelectCharState.eState.eState_Visit)
		{
			// In Visit, tapping the hero that is already chosen does nothing. Otherwise other
			// choices are cleared, the rendered model switches to this hero and the hero is marked
			// as chosen.
			if(m_heroInfo.choiced) return;
			PanelRoot.Get<UIPanel_VisitHeroInventory>().ClearAllChoicedHeroList();
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel(m_heroInfo);
			m_heroInfo.choiced = true;
			Update_Item_ChoicedCheck();
			UITouchBlocker.Unlock();
		}
		else
		{
			//new영웅 플래그 해제.
			if(m_heroInfo.new_hero == true) {
				m_heroInfo.new_hero = false;
				Update_Item_New ();
			}

			if(currentState == UIEventReceiver_SelectCharState.eState.eState_ShowWindow)
			{
				// Acts only while the soul stone select-gacha panel exists; otherwise control
				// falls through to the final Unlock.
				if(PanelRoot.Contains<UIPanel_SoulStoneSelectGacha>() == true)
				{
					// Toggle pattern, repeated for the sell, extraction and crush lists. A
					// selected hero is removed from the panel's list and, only if removal
					// succeeds, stays chosen but unselected. An unselected hero is marked chosen
					// first, then rejected with a message if the list is full, or inserted and
					// selected.
					if(m_heroInfo.selected == true)
					{
						PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().ClearAllChoicedHeroList();
						if(PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().RemoveHeroSelectList(m_heroInfo) == true)
						{
							m_heroInfo.choiced = true;
							m_heroInfo.selected = false;
							Update_Item_State();
							Update_Item_ChoicedCheck();
						}
					}
					else
					{
						PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().ClearAllChoicedHeroList();
						m_heroInfo.choiced = true;
						Update_Item_ChoicedCheck();
						if(PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().IsSelectHeroListFull() == true)
						{
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("SoulStoneShop.SelectGacha.noMoreSelect"), null);
							// The hero keeps its chosen mark even though the full list refused it.
							return;
						}
						else if(PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().InsertHeroSelectList(m_heroInfo) == true)
						{
							m_heroInfo.selected = true;
							Update_Item_State();
						}
					}
					UITouchBlocker.Unlock();
					return;
				}
			}
			else if(currentState == UIEventReceiver_SelectCharState.eState.eState_TeamSetting)
			{
				// The inventory modes are tested in this order: sell, extraction, crush,
				// team-setting select mode, then the plain tap. The first one that is on handles
				// the tap.
				if(PanelRoot.Get<UIPanel_Inventory>().SellMode)
				{
					if(m_heroInfo.selected == true)
					{
						PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
						if(PanelRoot.Get<UIPanel_Inventory>().RemoveHeroSellList(m_heroInfo) == true)
						{
							m_heroInfo.choiced = true;
							m_heroInfo.selected = false;
							Update_Item_State();
							Update_Item_ChoicedCheck();
						}
					}
					else
					{
						PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
						m_heroInfo.choiced = true;
						Update_Item_ChoicedCheck();
						if(PanelRoot.Get<UIPanel_Inventory>().IsSellHeroListFull() == true)
						{
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.NoMoreSellHero"),null);
							return;
						}
						else if(PanelRoot.Get<UIPanel_Inventory>().InsertHeroSellList(m_heroInfo) == true)
						{
							m_heroInfo.selected = true;
							Update_Item_State();
						}
					}
					UITouchBlocker.Unlock();
					return;
				}
				else if (PanelRoot.Get<UIPanel_Inventory>().ExtractionMode)
				{
					if(m_heroInfo.selected == true)
					{
						PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
						if(PanelRoot.Get<UIPanel_Inventory>().RemoveHeroExtractionList(m_heroInfo) == true)
						{
							m_heroInfo.choiced = true;
							m_heroInfo.selected = false;
							Update_Item_State();
							Update_Item_ChoicedCheck();
						}
					}
					else
					{
						PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
						m_heroInfo.choiced = true;
						Update_Item_ChoicedCheck();
						if(PanelRoot.Get<UIPanel_Inventory>().IsExtractionHeroListFull() == true)
						{
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.NoMoreExtractionHero"),null);
							return;
						}
						else if(PanelRoot.Get<UIPanel_Inventory>().InsertHeroExtractionList(m_heroInfo) == true)
						{
							m_heroInfo.selected = true;
							Update_Item_State();
						}
					}
					UITouchBlocker.Unlock();
					return;
				}
                else if (PanelRoot.Get<UIPanel_Inventory>().HeroCrushMode)
                {
                    if (m_heroInfo.selected == true)
                    {
                        PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
                        if (PanelRoot.Get<UIPanel_Inventory>().RemoveHeroCrushList(m_heroInfo) == true)
                        {
                            m_heroInfo.choiced = true;
                            m_heroInfo.selected = false;
                            Update_Item_State();
                            Update_Item_ChoicedCheck();
                        }
                    }
                    else
                    {
                        PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
                        m_heroInfo.choiced = true;
                        Update_Item_ChoicedCheck();
                        if (PanelRoot.Get<UIPanel_Inventory>().IsHeroCrushListFull() == true)
                        {
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.NoMoreCrushHero"), null);
                            return;
                        }
                        else if (PanelRoot.Get<UIPanel_Inventory>().InsertHeroCrushList(m_heroInfo) == true)
                        {
                            m_heroInfo.selected = true;
                            Update_Item_State();
                        }
                    }
                    UITouchBlocker.Unlock();
                    return;
                }
                else if(PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode)
                {
					// In team-setting select mode, taps on slots are ignored.
					UITouchBlocker.Unlock();
                    return;
                }
				else
				{
					// This slot is the buy-more-slots button rather than a hero.
					if(m_heroInfo.isBuySlotBtn)
					{
						//캐릭터 확장 구매.
						if(ShopManager.instance.FunctionItemInfoList.Count == 0)
						{
							// The foreach runs as soon as StartCoroutine returns, so it sees only
							// items the coroutine added before its first yield; if it added none,
							// no popup opens on this tap.
							StartCoroutine(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());
						}
						foreach(ShopItemInfo tempVar in ShopManager.instance.FunctionItemInfoList)
						{
							if(tempVar.Type == ShopItem.eType.ExtendInven)
							{
								// The first ExtendInven item opens the hero-inventory extension
								// popup.
								PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().UpdateInfo(LocaleString.Find("Shop.BuyExtendInven"), tempVar, UIPanel_Store_ExtendHeroInven.E_ExtendSlotMode.eHero);
								UITouchBlocker.Unlock();
								break;
							}
						}
						UITouchBlocker.Unlock();
						return;
					}
					else
					{
						// A plain tap marks this hero as the only chosen one and opens the hero
						// info popup for it.
						PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
						m_heroInfo.choiced = true;
						Update_Item_ChoicedCheck();
						
						PanelRoot.Show<UIPanel_HeroInfo_Popup>().heroInfo = m_heroInfo;
						return;
					}
				}
			}
			else if(currentState == UIEventReceiver_SelectCharState.eState.eState_Strengthen)
			{
				// Strengthen adds or removes this hero as a material. Before inserting, three
				// checks run in order: the target's enchant level is already max, the material
				// slots cannot take more, the expected enchant level would reach max. Each check
				// shows its own message.
				if(m_heroInfo.selected == true)
				{
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);
					if(PanelRoot.Get<UIPanel_Strengthen>().RemoveMaterialHero(m_heroInfo) == true)
					{
						m_heroInfo.choiced = true;
						m_heroInfo.selected = false;
						Update_Item_State();
						Update_Item_ChoicedCheck();
					}
				}
				else
				{
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);
					m_heroInfo.choiced = true;
					Update_Item_ChoicedCheck();
					if(PanelRoot.Get<UIPanel_Strengthen>().IsEnchantLvMax() == true)
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.NoMoreStrengthen"),null);
						UITouchBlocker.Unlock();
						return;
					}
					else if(PanelRoot.Get<UIPanel_Strengthen>().IsEnableInsertMaterial() == false)
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Strengthen.NoMoreInsert"),null);
						UITouchBlocker.Unlock();
						return;
					}
					else if(PanelRoot.Get<UIPanel_Strengthen>().IsExpectationEnchantLvMax() == true)
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Strengthen.NoMoreInsertLvMax"),null);
						UITouchBlocker.Unlock();
						return;
					}
					else if(PanelRoot.Get<UIPanel_Strengthen>().InsertMaterialHero(m_heroInfo) == true)
					{
						m_heroInfo.selected = true;
						Update_Item_State();
					}
				}
			}
			else if(currentState == UIEventReceiver_SelectCharState.eState.eState_Evolution)
			{
				// Evolution uses one material hero. Deselecting calls Remove_MaterialSlot without
				// checking a result and always unselects this hero.
				if(m_heroInfo.selected == true)
				{
					
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);

					PanelRoot.Get<UIPanel_Evolution>().Remove_MaterialSlot();

					
					m_heroInfo.choiced = true;
					m_heroInfo.selected = false;
					Update_Item_State();
					Update_Item_ChoicedCheck();
					
				}
				else
				{
					// Clearing both the chosen and the selected marks in the material inventory
					// leaves this hero as the only selected material before it is handed to the
					// panel.
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllSelectHeroList(false);

					
					m_heroInfo.choiced = true;
					Update_Item_ChoicedCheck();
					
					
					m_heroInfo.selected = true;
					Update_Item_State();


					// The panel must get MaterialHeroInfo before UpdateMaterialHeroInfo redraws
					// from it.
					PanelRoot.Get<UIPanel_Evolution>().MaterialHeroInfo = m_heroInfo;
					PanelRoot.Get<UIPanel_Evolution>().UpdateMaterialHeroInfo();


				}
			}
			else if(currentState == UIEventReceiver_SelectCharState.eState.eState_Transcend)
			{
				// Transcend follows the same single-material flow as Evolution, using
				// UIPanel_Transcend.
				if(m_heroInfo.selected == true)
				{
					
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);
					
					PanelRoot.Get<UIPanel_Transcend>().Remove_MaterialSlot();

					
					m_heroInfo.choiced = true;
					m_heroInfo.selected = false;
					Update_Item_State();
					Update_Item_ChoicedCheck();
					
				}
				else
				{
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);
					PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllSelectHeroList(false);
					
					m_heroInfo.choiced = true;
					Update_Item_ChoicedCheck();
					
					m_heroInfo.selected = true;
					Update_Item_State();

					

					PanelRoot.Get<UIPanel_Transcend>().MaterialHeroInfo = m_heroInfo;
					PanelRoot.Get<UIPanel_Transcend>().UpdateMaterialHeroInfo();
					
				}
			}
			else if(currentState == UIEventReceiver_SelectCharState.eState.eState_Practise)
			{
				//리미트 중에는 선택할 수 없다.
				if (PanelRoot.Get<UIPanel_PractiseSetting> ().IsLimitMode == true) {
					UITouchBlocker.Unlock();
					return;
				}
				//영웅 잠금 상태에서는 선택할 수 없다.
				if (PanelRoot.Get<UIPanel_PractiseSetting> ().IsLockMode == true) {
					UITouchBlocker.Unlock();
					return;
				}
				//연습 상태이면 선택할 수 없다.
				if (PanelRoot.Get<UIPanel_PractiseSetting> ().PractiseMode != PractiseInfo.E_PractiseMode.eReady) {
					UITouchBlocker.Unlock();
					return;
				}

				// Deselect. In practise select mode, ChangePractiseHero(false) runs before the
				// removal attempt, and the hero ends chosen and unselected whatever the removal
				// returns. In normal mode, the flags change only if RemovePractiseHero succeeds.
				if(m_heroInfo.selected == true)
				{
					if (PanelRoot.Get<UIPanel_PractiseSetting> ().IsSelectMode == true) {
						//연습 영웅 선택중인 상태 
						PanelRoot.Get<UIPanel_PractiseSetting>().ChangePractiseHero(false);
						//만약 선택중이던 플레이어가 리셋시키는 대상이라면 선택 대상을 해제해줌.
						if(PanelRoot.Get<UIPanel_PractiseSetting>().RemovePractiseHero(m_heroInfo) == true)
							PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedWithSelectHeroList();
						PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);
						m_heroInfo.choiced = true;
						m_heroInfo.selected = false;					
						Update_Item_State();
						Update_Item_ChoicedCheck();
					} else {
						//일반 선택 상태
						if(PanelRoot.Get<UIPanel_PractiseSetting>().RemovePractiseHero(m_heroInfo) == true)
						{
							PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);

							m_heroInfo.choiced = true;
							m_heroInfo.selected = false;					
							Update_Item_State();
							Update_Item_ChoicedCheck();
						}
					}
					
				}
				else
				{
					// In select mode, ChangeHero puts this hero in and all chosen and selected
					// marks are cleared, so this hero ends as the only one marked.
					if (PanelRoot.Get<UIPanel_PractiseSetting> ().IsSelectMode == true) {
						//연습 영웅 선택 상태
						PanelRoot.Get<UIPanel_PractiseSetting>().ChangeHero(m_heroInfo);

						PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedWithSelectHeroList();

						m_heroInfo.choiced = true;	
						Update_Item_ChoicedCheck();						
						m_heroInfo.selected = true;
						Update_Item_State();
						
					} else {
						//일반 선택상태
						PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);

						m_heroInfo.choiced = true;
						Update_Item_ChoicedCheck();
						// If InsertPractiseHero refuses the hero, ChangePractiseHero(true, hero)
						// is called instead, so the hero ends selected on both paths.
						if(PanelRoot.Get<UIPanel_PractiseSetting>().InsertPractiseHero(m_heroInfo) == true)
						{
							m_heroInfo.selected = true;					
							Update_Item_State();
							
						}else
						{
							PanelRoot.Get<UIPanel_PractiseSetting>().ChangePractiseHero(true,m_heroInfo);

							m_heroInfo.selected = true;					
							Update_Item_State();
						}
					}
					
				}
			}
		}
		// Releases the lock for every branch that falls through without its own return.
		UITouchBlocker.Unlock();
	}
	

	/// <summary>
	/// visit용 선택 함수. 추가되면 선택 상태가 된다.
	/// </summary>
	public void OnSelect()
	{
		// Unlike the Visit branch of OnClickItem, this does not check choiced, does not clear
		// other choices and does not use the touch blocker.
		if(m_heroInfo == null) return;
		if(SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_Visit) 
		{
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel(m_heroInfo);
			m_heroInfo.choiced = true;
			Update_Item_ChoicedCheck();
		}
	}

	public void Update_Item_New()
	{
		if(m_heroInfo == null) return;
		if(m_heroInfo.new_hero == true)
		{
			// activeSelf is checked first so SetActive runs only when the badge actually changes.
			if(sprite_new.activeSelf == false) sprite_new.SetActive(true);
		}
		else
		{
			if(sprite_new.activeSelf == true) sprite_new.SetActive(false);
		}
	}

	public void Update_Item_State()
	{
		if(m_heroInfo == null) return;

		// The event badge shows whenever event_skill is anything other than UNKNOWN; a missing
		// sprite_event is skipped.
		if (m_heroInfo.event_skill != eEVOLUTION.UNKNOWN) {
			if (null != sprite_event) {
				sprite_event.SetActive (true);
			}
		} else {
			if (null != sprite_event) {
				sprite_event.SetActive (false);
			}
		}

		// A hero in use hides the selection marks, loses its new flag and, outside Visit, shows
		// its party marker. In Visit the party marker keeps whatever state it already had.
		if (m_heroInfo.used) {
			select.SetActive (false);
			if(m_SelectCharState.CurrentState != UIEventReceiver_SelectCharState.eState.eState_Visit) {
				ownParty.gameObject.SetActive (true);
				ownParty.UpdateOwnParty (m_heroInfo);
			}
			sprite_Select.SetActive (false);
			m_heroInfo.new_hero = false;
		}
		else {
			// A hero not in use never shows the party marker; select and sprite_Select follow the
			// selected flag together.
			ownParty.gameObject.SetActive (false);
			if (m_heroInfo.selected) {
				select.SetActive (true);
				sprite_Select.SetActive (true);
			}
			else {
				select.SetActive (false);
				sprite_Select.SetActive (false);
			}
		}
		// The lock icon follows IsCharDeleteLock on every refresh, whether or not the hero is in
		// use.
		if (m_heroInfo.IsCharDeleteLock == true) {
			sprite_Lock.SetActive (true);
		} else {
			sprite_Lock.SetActive (false);
		}
	}

	public void Update_Item_ChoicedCheck()
	{
		if(m_heroInfo == null) return;
		// A null record leaves sprite_Choice as it was, which UpdateInfo's null branch has already
		// hidden.
		if(m_heroInfo.choiced)
		{
			sprite_Choice.SetActive(true);
		}
		else
		{
			sprite_Choice.SetActive(false);
		}
	}	
}
