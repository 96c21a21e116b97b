/*
 * Runs a hero's rune slot screen: it shows which slots the player's level unlocks, equips,
 * replaces and removes runes through encrypted web service calls, and keeps the hero, the player
 * inventory and other panels in step. Setting targetHeroInfo refreshes every slot; choosing a rune
 * elsewhere sets targetRuneInfo and SetSelectMode(true), after which a slot click passes through
 * the king and lucky rune rules and a confirmation dialog before a coroutine calls the server.
 * Each coroutine applies the server result locally, then calls UpdateRuneSlotInfo and refreshes
 * the inventory panel. The updatingServer and bClick flags keep overlapping requests and repeated
 * clicks out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneSetting","Anchor_Center")]
public class UIPanel_RuneSetting : MonoBehaviour {
	
	/// <summary>
	/// Slot background textures; Start writes indices 0 to 11, so the list needs at least twelve
	/// entries.
	/// </summary>
	public List<UITextureFromAssetBundle> m_textureList = new List<UITextureFromAssetBundle>();
	
	[SerializeField]
	private UITextureFromAssetBundle m_Bg;
	
	/// <summary>
	/// Slot widgets in display order; UpdateRuneSlotInfo unlocks them from the front of this list.
	/// </summary>
	public List<UIItem_RuneSlot> m_RuneSlotInfoList = new List<UIItem_RuneSlot>();
	public GameObject Button_Cancel;
	public GameObject Button_AllRelease;

	public UIPanel_Detail_Left Panel_Detail_Left;

	/// <summary>
	/// Clip names passed to AudioManager after a successful equip or release.
	/// </summary>
	public string sound_equip = string.Empty;
	public string sound_release = string.Empty;
	
	#region Property

	private bool m_IsSelectMode;
	public bool IsSelectMode{ get{ return m_IsSelectMode; } }
	/// <summary>
	/// Slot chosen in the last confirmation dialog; the Change_ callbacks read it when the user
	/// answers yes.
	/// </summary>
	private int m_SelectSlotIndex;
	
	private HeroInfo m_targetHeroInfo;
	public HeroInfo targetHeroInfo
	{
		get { return m_targetHeroInfo; }
		// Assigning a hero refreshes the slots at once, so the slot list and Panel_Detail_Left
		// must already be wired up.
		set
		{
			m_targetHeroInfo = value;
			UpdateRuneSlotInfo();
		}
	}
	private RuneInfo m_targetRuneInfo;
	public RuneInfo targetRuneInfo
	{
		get { return m_targetRuneInfo; }
		set { m_targetRuneInfo = value; }
	}
	#endregion

	/// <summary>
	/// Registers the panel so that other panels can find it through PanelRoot, and pushes
	/// exitRuneSetting as this panel's undo command so that backing out notifies the rune
	/// inventory.
	/// </summary>
	private void Awake()
	{
		PanelRoot.Register<UIPanel_RuneSetting>(this);
		UndoRoot.StackCommand( this, exitRuneSetting, false);
		m_Bg.spriteName = "rune_under";
	}

	private void OnDestroy()
	{
		Button_Cancel 						= null;
		Button_AllRelease 					= null;
		m_RuneSlotInfoList 					= null;
		Panel_Detail_Left 					= null;
		m_Bg 								= null;
		m_textureList 						= null;
		m_targetHeroInfo 					= null;
		m_targetRuneInfo 					= null;
	}

	#region Notice
	/// <summary>
	/// Undo callback pushed in Awake; lets the rune inventory panel react to this panel closing.
	/// </summary>
	private void exitRuneSetting()
	{
		PanelRoot.Get<UIPanel_RuneInventory>().OnCloseRuneSetting();
	}
	#endregion
#region Function

		private void Start()
		{
			// Resets the selection and guard flags so the panel opens outside select mode with no
			// request in flight.
			m_SelectSlotIndex = 0;
			m_IsSelectMode = false;
			updatingServer = false;
			bClick = false;
		
			// Groups of three slots share a lock sprite, and the last three use the large lock
			// sprite.
			m_textureList[0].spriteName = "rune_lock_r";
			m_textureList[1].spriteName = "rune_lock_r";
			m_textureList[2].spriteName = "rune_lock_r";
			m_textureList[3].spriteName = "rune_lock_g";
			m_textureList[4].spriteName = "rune_lock_g";
			m_textureList[5].spriteName = "rune_lock_g";
			m_textureList[6].spriteName = "rune_lock_b";
			m_textureList[7].spriteName = "rune_lock_b";
			m_textureList[8].spriteName = "rune_lock_b";
			m_textureList[9].spriteName = "rune_big_lock_y";
			m_textureList[10].spriteName = "rune_big_lock_y";
			m_textureList[11].spriteName = "rune_big_lock_y";
		}

		/// <summary>
		/// Returns true when at least one unlocked slot has the same type as the rune; empty or
		/// full does not matter.
		/// </summary>
		public bool IsEquipEnable(RuneInfo i_runeInfo)
		{
			foreach (UIItem_RuneSlot _slotItem  in m_RuneSlotInfoList)
			{
				if (_slotItem.IsLock == false)
				{
					if (_slotItem.eType == i_runeInfo.recordRuneInfo.Type)
						return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Matches on the rune's index only, so a second copy of an already equipped rune also
		/// returns true; locked and empty slots are skipped.
		/// </summary>
		public bool IsEqual(RuneInfo i_runeInfo)
		{
			foreach (UIItem_RuneSlot _slotItem  in m_RuneSlotInfoList)
			{
				if (_slotItem.IsLock == false)
				{
					if (_slotItem.IsEmpty == false)
					{
						if (_slotItem.runeInfo.Index == (int)i_runeInfo.recordRuneInfo.Index)
							return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Turning select mode on needs a target rune first, otherwise the call does nothing. Only
		/// unlocked slots of the rune's type are marked as equippable.
		/// </summary>
		public void SetSelectMode(bool i_bSelect)
		{
			if(i_bSelect)
			{
				if(m_targetRuneInfo != null)
				{				
					m_IsSelectMode = true;
					Button_Cancel.SetActive(true);
					Button_AllRelease.SetActive(false);
					foreach(UIItem_RuneSlot _slotItem in m_RuneSlotInfoList)
					{
						if(_slotItem.IsLock == false)
						{
							if(_slotItem.eType == m_targetRuneInfo.recordRuneInfo.Type)
							{
								_slotItem.SetEquipEnable(true);
							}
						}
					}
				}
			}
			else
			{
				// Turning it off also drops the target rune and rechecks whether the release-all
				// button should show.
				m_SelectSlotIndex = 0;
				m_IsSelectMode = false;
				Button_Cancel.SetActive(false);
				Check_RuneSlot_Count();
				m_targetRuneInfo = null;
				foreach(UIItem_RuneSlot _slotItem in m_RuneSlotInfoList)
				{
					if(_slotItem.IsLock == false)
					{
						_slotItem.SetEquipEnable(false);
					}
				}
			}
		}

		/// <summary>
		/// Unlocks the first N slots in list order, N coming from the player level, then copies
		/// each unlocked slot's rune from the hero by the slot's own index. Slots past N are left
		/// as they were, so this never locks a slot again.
		/// </summary>
		private void UpdateRuneSlotInfo()
		{
			if(m_targetHeroInfo == null)
				return;
			
			int UnLockCount = ClacUnLockCount();
			
			foreach(UIItem_RuneSlot _slotItem in m_RuneSlotInfoList)
			{
				if(UnLockCount > 0)
				{
					_slotItem.IsLock = false;
					_slotItem.UpdateInfo();
					--UnLockCount;
				}
				else if(UnLockCount == 0)
					break;
			}
			foreach(UIItem_RuneSlot _slotItem in m_RuneSlotInfoList)
			{
				if(_slotItem.IsLock == false)
				{
					RuneInfo _info = m_targetHeroInfo.FindRuneInfo(_slotItem.index);
					if(_info != null)
					{
						_slotItem.IsEmpty = false;
						_slotItem.runeInfo = _info;
					}
					else
						_slotItem.IsEmpty = true;
					
					_slotItem.UpdateInfo();
				}
			}
			// The detail panel only takes the hero when it has none, so a hero it already holds is
			// kept.
			if(Panel_Detail_Left.heroInfo == null)
				Panel_Detail_Left.heroInfo = m_targetHeroInfo;
			Panel_Detail_Left.ReFreshDetailList();
			// Runs last so that the release-all button reflects the empty flags that were just
			// updated.
			Check_RuneSlot_Count();
		}
		
		/// <summary>
		/// Number of unlocked slots, 1 to 12, from the player level: level 1 gives 1; levels 2 to
		/// 24 give level/3 + 1 + level/10, for example 12 gives 4+1+1 = 6 and 24 gives 8+1+2 = 11;
		/// levels 25 to 29 give 11; level 30 and above gives 12.
		/// </summary>
		private int ClacUnLockCount()
		{
			if(Player_Info.instance.Lv ==  1)
				return 1;
			if(30 <= Player_Info.instance.Lv)
				return 12;
			if(Player_Info.instance.Lv > 24)
				return  11;
			int level = (int)Player_Info.instance.Lv;
			int count = level / 3 + 1;
			count += level / 10;
			return count;
		}

		// ui event handler

		private void OnClick_Cancel()
		{
				// Each button handler takes the touch blocker for 0.4 seconds and ignores the tap
				// if it is already held.
				if (!UITouchBlocker.TryLock (0.4f)) 
					return;
			SetSelectMode(false);
			// Leaves select mode and also clears the runes chosen in the inventory panel, so both
			// panels return to the idle state.
			PanelRoot.Get<UIPanel_RuneInventory>().ClearAllChoicedRuneList();
		}
		
		private void OnClick_AllRelease()
		{
				if (!UITouchBlocker.TryLock (0.4f)) 
					return;
			
			// Adds up the release cost of every non-empty slot; the total is shown in the dialog
			// and checked again in All_Rune_Release.
			TotalCost = 0;
			Record_Rune_Info _rune_info = null;
			for (int i = 0; i < m_RuneSlotInfoList.Count; ++i) {
				if (m_RuneSlotInfoList[i].IsEmpty == false) {
					if(m_RuneSlotInfoList[i].runeInfo.recordRuneInfo != null)
					{
						_rune_info = m_RuneSlotInfoList[i].runeInfo.recordRuneInfo;
						// Each slot's cost comes from the rune's type and class; a missing cost
						// record adds 0.
						int RuneCost = GetCost(_rune_info.Type, (int)_rune_info.Class);
						TotalCost += RuneCost;
					}
				}
			}
			
			// All_Rune_Release only runs if the player confirms the dialog.
			PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(LocaleString.Find("Lobby.Rune.AllRelease"), TotalCost, UIPanel_Message_YesNo_UseGoods.Type.eGold, All_Rune_Release);
		}
		
		/// <summary>
		/// Finds the cost record by rune class, then the sub entry whose type matches, and returns
		/// its Release value. It returns 0 when there is no record or no matching type.
		/// </summary>
		private int GetCost(Record_Rune_Info.eType i_type, int i_class)
		{
			Record_Rune_Cost_Info _runeCost_Info = GameKernel.GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info;
			
			if (_runeCost_Info != null) {
				foreach (Rune_Cost_SubInfo _costSubInfo in _runeCost_Info.RuneCostSubInfoList) {
					if (i_type == _costSubInfo.Type)
						return (int)_costSubInfo.Release;				
				}
			}
			
			return 0;
		}
		
		/// <summary>
		/// Compares the total worked out when the button was pressed with the player's gold before
		/// calling the server.
		/// </summary>
		private void All_Rune_Release()
		{
			if(TotalCost > Player_Info.instance.Gold)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.GoldNotEnought"));
				return;
			}
			StartCoroutine(Coroutine_P_CHARACTER_RUNE_ALL_D());
		}
		
		/// <summary>
		/// Removes every equipped rune in one server call. The using block keeps a loading lock for
		/// the whole request, and disposing it releases that lock on both the success and the error
		/// path.
		/// </summary>
		private System.Collections.IEnumerator Coroutine_P_CHARACTER_RUNE_ALL_D()
		{
			using (new UISyncLoadingLocker())
			{
				updatingServer = true;
				
				WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
				webFacade.Service.EShdValue = CryptoFacade._header;
				
				CoroutineExention.Coroutine<o_character_rune_all_d> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_rune_all_d, i_character_rune_all_d, Shop>(webFacade, webFacade.Service.P_CHARACTER_RUNE_ALL_D, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_character_rune_all_d() {
					i_user_no = Player_Info.instance.User_no, 
					i_char_no = m_targetHeroInfo.char_no,
				});
				yield return arEncrypt.coroutine;
				o_character_rune_all_d output = arEncrypt.Value;
				
				// A nonzero result means the server refused; local state is left untouched and the
				// error handler is awaited.
				if ( output.o_result != 0 )
				{
					updatingServer = false;					
					int result = output.o_result;
					{
						yield return RootScript.HandleLogicErrorWebService(output);
					}
					
					yield break;
				}		
				
				// Removes by list position i; this assumes list positions line up with the hero's
				// slot indices.
				for (int i = 0; i < m_RuneSlotInfoList.Count; i++)
				{
					if (m_RuneSlotInfoList[i].IsEmpty == false)
						m_targetHeroInfo.RomoveRuneInfo(i);
				}
				// Recalculates the hero after all slots are cleared.
				m_targetHeroInfo.CreateFormula();
				
				// The server returns the player's current count for each released rune; known
				// entries are updated in place and unknown ones are added.
				for (int i = 0; i < output.o_cur_rune_info.Length; i++)
				{				
					if (Player_Info.instance.RuneList.ContainsKey(output.o_cur_rune_info[i].rune_index))
						Player_Info.instance.RuneList[output.o_cur_rune_info[i].rune_index].count = output.o_cur_rune_info[i].rune_count;
					else
						Player_Info.instance.InsertRuneList(output.o_cur_rune_info[i].rune_index, output.o_cur_rune_info[i].rune_count);
				}
				
				// Gold comes from the server after it has taken the release cost, not from a local
				// subtraction.
				Player_Info.instance.Gold = output.o_cur_money;
				
				UpdateRuneSlotInfo();
				if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
					PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
				PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList();
				
				AudioManager.instance.PlayOneShot(2, sound_release);
				
				// Every slot is empty now, so the counter and the release-all button are reset
				// without a recount.
				RealInsertRuneCount = 0;
				Button_AllRelease.SetActive(false);
			} // using (new UISyncLoadingLocker())
			
			updatingServer = false;
		}
		
		/// <summary>
		/// Opens the shared detail panel in rune mode for this hero; nothing happens when no hero
		/// is set.
		/// </summary>
		private void OnClick_Button_RuneDetailInfo()
		{
				if(UITouchBlocker.TryLock (0.4f))
			{
				if(m_targetHeroInfo != null)
				{
					PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eRune;
					PanelRoot.Get<UIPanel_Detail>().heroInfo = m_targetHeroInfo;
				}
			}
		}
		
		private void OnClick_Button_RuneGuide()
		{
				if(UITouchBlocker.TryLock (0.4f))
			{
				// A console value of 0 turns the guide page off.
				if(ConsoleValue.Find("RuneGuide") == 0)
					return;
				
				PanelRoot.Show<UIPanel_WebEvent>().PageURL = "http://rune-guide.example/ArticleList.nhn?search.clubid=0&search.menuid=47&search.boardtype=L";
			}
		}
		
		/// <summary>
		/// A king rune counts here only if it is not also lucky; lucky king runes go by the lucky
		/// rules instead. Locked and empty slots are skipped.
		/// </summary>
		private bool IsAlreadyAttachedKingRune()
		{
			foreach(UIItem_RuneSlot _slotItem in m_RuneSlotInfoList)
			{
				if(_slotItem.IsLock == false)
				{
					if(_slotItem.IsEmpty == false)
					{
						if(_slotItem.runeInfo.recordRuneInfo.IsKing && !_slotItem.runeInfo.recordRuneInfo.IsLucky)
							return true;
					}
				}
			}
			
			return false;
		}

	/// <summary>
	/// Lucky runes are limited per type: this checks only the unlocked, filled slots of the given
	/// type.
	/// </summary>
	private bool IsAlreadyAttachedLuckyRune(Record_Rune_Info.eType type)
	{
		foreach(UIItem_RuneSlot _slotItem in m_RuneSlotInfoList)
		{
			if(_slotItem.eType == type)
			{
				if(_slotItem.IsLock == false)
				{
					if(_slotItem.IsEmpty == false)
					{
						if(_slotItem.runeInfo.recordRuneInfo.IsLucky)
							return true;
					}
				}
			}
		}
		
		return false;
	}
		
		/// <summary>
		/// Click on a filled slot. In select mode it checks whether the chosen rune may replace the
		/// slot's rune and asks for confirmation; otherwise it opens the rune popup in release
		/// mode. bClick is cleared on every path that gets past the guard, because a path that left
		/// it set would lock out all later slot clicks.
		/// </summary>
		public void OnClick_RuneSlot(int i_iSlotIndex, RuneInfo i_runeInfo)
		{
			if(i_runeInfo == null)
				return;

			if(bClick)
				return;

			bClick = true;
			m_SelectSlotIndex = 0;

			#region Select Mode
			if(m_IsSelectMode)
			{
				if(m_targetHeroInfo != null && m_targetRuneInfo != null)
				{
					// A rune of a different type is ignored without a message, and select mode
					// stays on.
					if(m_targetRuneInfo.recordRuneInfo.Type != i_runeInfo.recordRuneInfo.Type)
					{
						bClick = false;
						return;
					}
					// Replacing a rune with the same rune is refused.
					if(m_targetHeroInfo.IsEqual(i_iSlotIndex, m_targetRuneInfo.Index))
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttached");
						Cancel_RuneSlot();
						bClick = false;
						return;
					}

					
					// Only one non-lucky king rune may be equipped. A second one may go only into
					// the slot that already holds the non-lucky king rune; a slot with a lucky
					// rune is refused.
					if(IsAlreadyAttachedKingRune() && m_targetRuneInfo.recordRuneInfo.IsKing && !m_targetRuneInfo.recordRuneInfo.IsLucky)
					{
						if(!m_targetHeroInfo.IsKingRune(i_iSlotIndex))
						{
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttachedKingRune");
							Cancel_RuneSlot();
							bClick = false;
							return;
						}
						else
						{
							if(m_targetHeroInfo.IsLuckyRune(i_iSlotIndex))
							{
								PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttachedKingRune");
								Cancel_RuneSlot();
								bClick = false;
								return;
							}
						}
					}
					
					// The order of these branches decides the dialog: a king rune over a king rune
					// gets a plain replace warning, a first king rune gets the once-attached
					// warning plus a second confirmation, and a lucky rune gets its own warning.
					if(m_targetHeroInfo.IsKingRune(i_iSlotIndex) && !m_targetHeroInfo.IsLuckyRune(i_iSlotIndex) && m_targetRuneInfo.recordRuneInfo.IsKing && !m_targetRuneInfo.recordRuneInfo.IsLucky)
					{
						m_SelectSlotIndex = i_iSlotIndex;
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.ReplaceWarning", Change_RuneSlot, Cancel_RuneSlot);
					}
					else if(!IsAlreadyAttachedKingRune() && m_targetRuneInfo.recordRuneInfo.IsKing && !m_targetRuneInfo.recordRuneInfo.IsLucky)
					{
						m_SelectSlotIndex = i_iSlotIndex;
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.OnceAttachedKingRune", 
							Change_RuneSlotToKingRune,
							Cancel_RuneSlot
							);
					}
					else if(IsAlreadyAttachedLuckyRune(m_targetRuneInfo.recordRuneInfo.Type) && m_targetRuneInfo.recordRuneInfo.IsLucky)
					{
						// When a lucky rune of this type is already equipped, the new lucky rune
						// may only replace a lucky rune.
						if(!m_targetHeroInfo.IsLuckyRune(i_iSlotIndex))
						{
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyLuckyRune");
							Cancel_RuneSlot();
							bClick = false;
							return;
						}

						m_SelectSlotIndex = i_iSlotIndex;
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.EquipLuckyRune", Change_RuneSlotToLuckyRune, Cancel_RuneSlot);
					}
					else
					{
						m_SelectSlotIndex = i_iSlotIndex;
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.ReplaceWarning", Change_RuneSlot, Cancel_RuneSlot);
					}
					
					// The dialog is still open here; the click guard is freed, and the server call
					// waits for the dialog callback.
					bClick = false;
				}
				else
				{
					// With no hero or no target rune, select mode is only left.
					SetSelectMode(false);
					bClick = false;
				}
			}
			#endregion
			else
			{
				// Outside select mode, a tap on a filled slot opens the rune popup, which can
				// release the rune in that slot.
				UIPanel_RuneInfo_Popup popup = PanelRoot.Show<UIPanel_RuneInfo_Popup>();
				popup.ReleaseSlot = i_iSlotIndex;
				popup.IsReleaseMode = true;
				popup.runeInfo = i_runeInfo;				
				bClick = false;
			}
		}
		
		/// <summary>
		/// Second confirmation after the king rune warning; yes goes on to the replace request for
		/// m_SelectSlotIndex.
		/// </summary>
		private void Change_RuneSlotToKingRune()
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowLocaleString("Lobby.Rune.ReplaceWarning", 
			                                                                  Change_RuneSlot, 
			                                                                  Cancel_RuneSlot
			                                                                  );
		}

	private void Change_RuneSlotToLuckyRune()
	{
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowLocaleString("Lobby.Rune.ReplaceWarning", 
		                                                             Change_RuneSlot, 
		                                                             Cancel_RuneSlot
		                                                             );
	}
		
		/// <summary>
		/// Dropped while another rune request is running, so a second dialog answer cannot start a
		/// second request.
		/// </summary>
		private void Change_RuneSlot()
		{
			if(updatingServer)
				return;
			
			StartCoroutine(Coroutine_P_CHARACTER_RUNE_U(m_SelectSlotIndex));
		}
		
		/// <summary>
		/// Used as the no callback of every dialog and after each refusal message: leaves select
		/// mode, clears the inventory choice and recounts the filled slots.
		/// </summary>
		private void Cancel_RuneSlot()
		{
			SetSelectMode(false);
			PanelRoot.Get<UIPanel_RuneInventory>().ClearAllChoicedRuneList();
			Check_RuneSlot_Count();
		}
		
		/// <summary>
		/// Click on an empty slot. It applies the same king and lucky rules as OnClick_RuneSlot; a
		/// rule that needs a warning opens a dialog, and a plain rune is sent to the server at
		/// once.
		/// </summary>
		public void OnClick_RuneSlotEmpty(int i_iSlotIndex)
		{
			if(bClick)
				return;

			bClick = true;

			if(m_targetHeroInfo != null && m_targetRuneInfo != null)
			{
				if(IsAlreadyAttachedKingRune() && m_targetRuneInfo.recordRuneInfo.IsKing && !m_targetRuneInfo.recordRuneInfo.IsLucky)
				{
					if(!m_targetHeroInfo.IsKingRune(i_iSlotIndex))
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttachedKingRune");
						bClick = false;
						Cancel_RuneSlot();
						return;
					}
					else
					{
						if(m_targetHeroInfo.IsLuckyRune(i_iSlotIndex))
						{
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttachedKingRune");
							Cancel_RuneSlot();
							bClick = false;
							return;
						}
					}
				}
				
				// A first king rune needs confirmation before Change_EmptyRuneSlot equips it.
				if(!IsAlreadyAttachedKingRune() && m_targetRuneInfo.recordRuneInfo.IsKing && !m_targetRuneInfo.recordRuneInfo.IsLucky)
				{
					m_SelectSlotIndex = i_iSlotIndex;
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.OnceAttachedKingRune", 
							Change_EmptyRuneSlot,
							Cancel_RuneSlot
							);
					bClick = false;
					return;
				}

				// A second lucky rune of the same type is refused unless the slot is already
				// lucky.
				if(IsAlreadyAttachedLuckyRune(m_targetRuneInfo.recordRuneInfo.Type) && m_targetRuneInfo.recordRuneInfo.IsLucky && !m_targetHeroInfo.IsLuckyRune(i_iSlotIndex))
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyLuckyRune");
					Cancel_RuneSlot();
					bClick = false;
					return;
				}

				// The first lucky rune of a type also needs confirmation.
				if(!IsAlreadyAttachedLuckyRune(m_targetRuneInfo.recordRuneInfo.Type) && m_targetRuneInfo.recordRuneInfo.IsLucky)
				{
					m_SelectSlotIndex = i_iSlotIndex;
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.EquipLuckyRune", 
					                                                         Change_EmptyRuneSlot,
					                                                         Cancel_RuneSlot
					                                                         );
					bClick = false;
					return;
				}

				// A rune with no special rule is equipped without a dialog.
				StartCoroutine(Coroutine_P_CHARACTER_RUNE_C(i_iSlotIndex));

				bClick = false;
			}
			else
			{
				SetSelectMode(false);
				bClick = false;
			}
		}
		
		private void Change_EmptyRuneSlot()
		{
			if(updatingServer)
				return;
			
			StartCoroutine(Coroutine_P_CHARACTER_RUNE_C(m_SelectSlotIndex));
		}
		
		/// <summary>
		/// Called from outside, for example by the release popup; ignored while another request is
		/// running.
		/// </summary>
		public void OnReleaseRuneSlot(int i_iSlotIndex)
		{
			if(m_targetHeroInfo != null)
			{
				if(updatingServer)
					return;
				StartCoroutine(Coroutine_P_CHARACTER_RUNE_D(i_iSlotIndex));	
			}
		}

	/// <summary>
	/// Equips the target rune into an empty slot. It sends the hero's grade, index, level and
	/// enchant level and the rune grade as bytes together with the slot.
	/// </summary>
	public System.Collections.IEnumerator Coroutine_P_CHARACTER_RUNE_C(int i_iSlotIndex)
	{
		updatingServer = true;
		
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue = CryptoFacade._header;
				
		CoroutineExention.Coroutine<o_character_rune_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_rune_c, i_character_rune_c, Shop>(webFacade, webFacade.Service.P_CHARACTER_RUNE_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_character_rune_c() {
			i_user_no = Player_Info.instance.User_no, 
			i_char_no = m_targetHeroInfo.char_no,
			i_rune_slot = (byte)i_iSlotIndex,
			i_rune_index = m_targetRuneInfo.Index,
			
			i_char_grade = (byte)m_targetHeroInfo.Class,
			i_char_index = (int)m_targetHeroInfo.index,
			i_char_level = (byte)((int)m_targetHeroInfo.lv),
			
			i_enchant_level = (byte)(m_targetHeroInfo.enchant_lv.Value),
			i_rune_grade = (byte)((int)m_targetRuneInfo.recordRuneInfo.Class),
		});
		yield return arEncrypt.coroutine;
		o_character_rune_c output = arEncrypt.Value;

		if ( output.o_result != 0 )
		{
			updatingServer = false;
			int result = output.o_result;
			{
				yield return RootScript.HandleLogicErrorWebService(output);
			}
			
			yield break;
		}		
		
		// Local changes are made only after the server accepted the request.
		m_targetHeroInfo.InsertRuneInfo(i_iSlotIndex, m_targetRuneInfo);
		m_targetHeroInfo.CreateFormula();

		// The server returns how many of this rune the player still has; an entry that reaches 0
		// is removed from the inventory.
		if (Player_Info.instance.RuneList.ContainsKey(m_targetRuneInfo.Index))
		{
			Player_Info.instance.RuneList[m_targetRuneInfo.Index].count = output.o_cur_rune_count;
			if (Player_Info.instance.RuneList[m_targetRuneInfo.Index].count == 0)
			{
				Player_Info.instance.RuneList.Remove(m_targetRuneInfo.Index);
			}
		}
		
		// Leaving select mode clears m_targetRuneInfo, so every use of the target rune must come
		// before this line.
		SetSelectMode(false);
		UpdateRuneSlotInfo();
		if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
		PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList();
		
		AudioManager.instance.PlayOneShot(2, sound_equip);
		
		updatingServer = false;
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
		
	/// <summary>
	/// Removes the rune in one slot. An empty slot stops at once and clears updatingServer without
	/// calling the server.
	/// </summary>
	public System.Collections.IEnumerator Coroutine_P_CHARACTER_RUNE_D(int i_iSlotIndex)
	{
		RuneInfo _runeInfo = m_targetHeroInfo.FindRuneInfo(i_iSlotIndex);
		if(_runeInfo == null)
		{
			updatingServer = false;
			yield break;
		}

		updatingServer = true;
		
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue = CryptoFacade._header;
				
		CoroutineExention.Coroutine<o_character_rune_d> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_rune_d, i_character_rune_d, Shop>(webFacade, webFacade.Service.P_CHARACTER_RUNE_D, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_character_rune_d() {
			i_user_no = Player_Info.instance.User_no, 
			i_char_no = m_targetHeroInfo.char_no,	
			i_rune_index = _runeInfo.Index,
			i_rune_slot = (byte)i_iSlotIndex,
			i_extract = 1,
			
			i_char_grade = (byte)m_targetHeroInfo.Class,
			i_char_index = (int)m_targetHeroInfo.index,
			i_char_level = (byte)((int)m_targetHeroInfo.lv),
			
			i_enchant_level = (byte)(m_targetHeroInfo.enchant_lv.Value),
			i_rune_grade = (byte)((int)_runeInfo.recordRuneInfo.Class),
		});
		yield return arEncrypt.coroutine;
		o_character_rune_d output = arEncrypt.Value;

		if ( output.o_result != 0 )
		{
			updatingServer = false;
			int result = output.o_result;
			{
				yield return RootScript.HandleLogicErrorWebService(output);
			}
			
			yield break;
		}		
		
		m_targetHeroInfo.RomoveRuneInfo(i_iSlotIndex);
		m_targetHeroInfo.CreateFormula();
		
		// The removed rune goes back into the inventory with the count the server reports, as a
		// new entry if the player had none left.
		if (Player_Info.instance.RuneList.ContainsKey(output.o_extract_rune_index))
			Player_Info.instance.RuneList[output.o_extract_rune_index].count = output.o_extract_rune_count;
		else
			Player_Info.instance.InsertRuneList(output.o_extract_rune_index, output.o_extract_rune_count);
		
		// Gold is set from the server, like the release-all path.
		Player_Info.instance.Gold = output.o_cur_money;
		
		UpdateRuneSlotInfo();
		if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
		PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList();
		
		AudioManager.instance.PlayOneShot(2, sound_release);
		
		updatingServer = false;
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
	
	/// <summary>
	/// Replaces the rune in an occupied slot with the target rune. The slot is emptied on the hero
	/// before the new rune is inserted, so the hero never holds two runes for one slot.
	/// </summary>
	public System.Collections.IEnumerator Coroutine_P_CHARACTER_RUNE_U(int i_iSlotIndex)
	{
		updatingServer = true;
		
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue = CryptoFacade._header;
				
		CoroutineExention.Coroutine<o_character_rune_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_rune_u, i_character_rune_u, Shop>(webFacade, webFacade.Service.P_CHARACTER_RUNE_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_character_rune_u() {
			i_user_no = Player_Info.instance.User_no, 
			i_char_no = m_targetHeroInfo.char_no,	
			i_rune_slot = (byte)i_iSlotIndex,
			i_rune_index = m_targetRuneInfo.Index,
			i_extract = 0,
			
			i_char_grade = (byte)m_targetHeroInfo.Class,
			i_char_index = (int)m_targetHeroInfo.index,
			i_char_level = (byte)((int)m_targetHeroInfo.lv),
			
			i_enchant_level = (byte)(m_targetHeroInfo.enchant_lv.Value),
			i_rune_grade = (byte)((int)m_targetRuneInfo.recordRuneInfo.Class),
		});
		yield return arEncrypt.coroutine;
		o_character_rune_u output = arEncrypt.Value;

		if ( output.o_result != 0 )
		{
			updatingServer = false;
			int result = output.o_result;
			{
				yield return RootScript.HandleLogicErrorWebService(output);
			}
			
			yield break;
		}		
		
		m_targetHeroInfo.RomoveRuneInfo(i_iSlotIndex);
		m_targetHeroInfo.InsertRuneInfo(i_iSlotIndex, m_targetRuneInfo);
		m_targetHeroInfo.CreateFormula();
		
		// Sets the inventory count of the inserted rune from the server and drops the entry at 0;
		// nothing is written for the replaced rune.
		if (Player_Info.instance.RuneList.ContainsKey(m_targetRuneInfo.Index))
		{
			Player_Info.instance.RuneList[m_targetRuneInfo.Index].count = output.o_input_rune_count;
			if (Player_Info.instance.RuneList[m_targetRuneInfo.Index].count == 0)
			{
				Player_Info.instance.RuneList.Remove(m_targetRuneInfo.Index);
			}
		}
		
		SetSelectMode(false);
		UpdateRuneSlotInfo();
		PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList();
		
		AudioManager.instance.PlayOneShot(2, sound_equip);
		
		updatingServer = false;
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
	
		/// <summary>
		/// Forwards the panel's entry call to the left detail panel.
		/// </summary>
		public void OnIn()
		{
			Panel_Detail_Left.OnIn();
		}
			
		/// <summary>
		/// Counts filled slots, locked or not, and shows the release-all button only when at least
		/// one rune is equipped. For example, two filled slots give 2 and the button shows.
		/// </summary>
		private void Check_RuneSlot_Count()
		{			
			RealInsertRuneCount = 0;
			for (int i = 0; i < m_RuneSlotInfoList.Count; ++i) {			
				if (m_RuneSlotInfoList[i].IsEmpty == false) {
					RealInsertRuneCount++;
				}
			}
			
			if (0 < RealInsertRuneCount)
				Button_AllRelease.SetActive(true);
			else
				Button_AllRelease.SetActive(false);
		}
#endregion
		
		#region Variable
		/// <summary>
		/// True while a rune request is running; Change_RuneSlot, Change_EmptyRuneSlot and
		/// OnReleaseRuneSlot check it so that requests do not overlap.
		/// </summary>
		private bool updatingServer;
		/// <summary>
		/// Click guard for the slot handlers; it is set on entry and cleared before each handler
		/// returns.
		/// </summary>
		private bool bClick;
		private int RealInsertRuneCount;
		/// <summary>
		/// Release-all cost kept between the confirmation dialog and its yes callback.
		/// </summary>
		private int TotalCost;
		#endregion
}
