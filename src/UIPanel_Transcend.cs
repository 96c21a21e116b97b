/*
 * Runs the hero transcendence screen. The player picks a target hero and a material hero, and the
 * panel shows prices taken from the TranscendenceConfiguration record. A click then runs currency
 * checks, an optional gems-for-gold dialog and a rune/equipment warning before one coroutine sends
 * the request to the game web service. All four cost modes (gold, gem, essence plus gold, essence
 * plus gem) end in Coroutine_P_CHARACTER_TRANSCENDENCE_UD. That coroutine writes the returned
 * balances and transcend step back into Player_Info and the target, plays effects, removes the
 * used material hero and redraws both slots. The target must be set before a material is shown or
 * a transcend button is clicked, since those paths read its class, type and step with no null
 * check.
 */
using System.Collections;
using UnityEngine;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Transcend", "Anchor_Center")]
public class UIPanel_Transcend : MonoBehaviour {
	#region Variables
	public UIButton Button_Transcend;
	public UIButton Button_AddEssenceTranscend;

	public GameObject FxTrans;
	public GameObject Transcend_UIFxPrefab;

	public GameObject FX;

	public UIItem_PartySlot targetHeroSlot;
	public UILabel Label_targetHeroName;
	public UIItem_PartySlot MateriaHeroSlot;
	public UILabel Label_MateriaHeroName;
	public GameObject MateriaSlotEmpty;
	
	public UILabel Label_Transcend_Msg;
	public UILabel Label_Material_Msg;

	public UILabel Label_Transcend_Gold;
	
	public UILabel Label_addEssenceTranscend_Gold;
	public UILabel Label_addEssenceTranscend_Essence;
	
	/// <summary>
	/// One essence icon per element. The indices used are Ice 0, Electric 1, Earth 2 and Fire 3,
	/// which match the counttype handed to the gold-shortage dialog.
	/// </summary>
	public GameObject[] sprite_Essence = new GameObject[4];

	/// <summary>
	/// The byte value is sent as currency_type to the server. The AddEssence modes are reached only
	/// after the essence balance check in OnClick_AddEssenceTranscend.
	/// </summary>
	public enum eTranscendCostType : int
	{
		Gold = 0,//초월 즉시 골드소모
		Gem = 1,//초월 즉시 젬소모
		AddEssenceGold = 2,//질적인 재룡석으로 초월 골드사용
		AddEssenceGem = 3 ,//질적인 재룡석으로 초월 젬사용
	}

    public HeroInfo TargetHeroInfo
    {
        get
        {
            return m_TargetHeroInfo;
        }
        // The value must not be null, because the setter flags it as targeted straight away.
        set
        {
            m_TargetHeroInfo = value;
			m_TargetHeroInfo.targeted = true;
        }
    }

    public HeroInfo MaterialHeroInfo
    {
        get
        {
            return m_MaterialHeroInfo;
        }
        set
        {
            m_MaterialHeroInfo = value;
        }
    }

    HeroInfo m_TargetHeroInfo;
    HeroInfo m_MaterialHeroInfo;
	#endregion
	#region Functions
	/// <summary>
	/// Registers with PanelRoot so other code can reach this panel through PanelRoot.Get. It pushes
	/// onExit onto UndoRoot's stack and hooks the show/hide callbacks that toggle FX and the
	/// currency panels.
	/// </summary>
	private void Awake()
	{
		PanelRoot.Register<UIPanel_Transcend>( this );
		UndoRoot.StackCommand( this, onExit, false );
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
		GetComponent<ShowHidePanel>().onHideBegin = onHideBegin;
	}

	void OnDestroy()
	{
		Button_Transcend = null;
		Button_AddEssenceTranscend = null;
		FxTrans =null;
		Transcend_UIFxPrefab=null;
		FX=null;
		targetHeroSlot=null;
		Label_targetHeroName=null;
		MateriaHeroSlot=null;
		Label_MateriaHeroName=null;
		MateriaSlotEmpty=null;
		
		Label_Transcend_Msg=null;
		Label_Material_Msg=null;
		Label_Transcend_Gold=null;
		
		Label_addEssenceTranscend_Gold=null;
		Label_addEssenceTranscend_Essence=null;
		
		sprite_Essence=null;
		m_TargetHeroInfo =null;
		m_MaterialHeroInfo =null;
	}

	/// <summary>
	/// The currency panels appear once the show animation finishes. onHideBegin hides them again,
	/// and its Contains checks keep Hide from being called on panels PanelRoot does not hold.
	/// </summary>
	void onShowFinished()
	{
		FX.SetActive(true);
		
		PanelRoot.Show<UIPanel_OwnGoods>();
		PanelRoot.Show<UIPanel_OwnEssence>().UpdateOwnEssenceInfo();
	}

	void onHideBegin()
	{
		FX.SetActive(false);
		
		if (PanelRoot.Contains<UIPanel_OwnGoods>())
			PanelRoot.Hide<UIPanel_OwnGoods>();
		if (PanelRoot.Contains<UIPanel_OwnEssence>())
			PanelRoot.Hide<UIPanel_OwnEssence>();
	}

	/// <summary>
	/// Runs from the undo stack and hands closing over to UIEventReceiver_SelectCharState instead
	/// of hiding this panel itself.
	/// </summary>
	void onExit()
	{
		FX.SetActive(false);
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTranscend();
	}

	/// <summary>
	/// First draw of the target slot; UpdateTargetHeroInfo does nothing if no target has been
	/// assigned yet.
	/// </summary>
	void Start()
	{
		UpdateTargetHeroInfo();
	}

	/// <summary>
	/// The three lookups share one pattern: fetch the TranscendenceConfiguration record by index
	/// and ask it for a per-level value. A missing record yields 0, which shows a price of 0 and
	/// lets the balance comparisons pass. Callers pass the hero's ExpInfoIndex as the record index
	/// and transcend_Step as the level.
	/// </summary>
	public int GetTranscend_AddLV_Max(int i_TranscendInfoIndex, int i_TranscendLevel)
	{
		Record_Hero_Transcend_Info recordInfo = (Record_Hero_Transcend_Info)GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", i_TranscendInfoIndex);
		if (recordInfo != null)
			return recordInfo.GetTranscend_AddLV_Max(i_TranscendLevel);
		return 0;
	}

	public int GetTranscendCost(int i_TranscendInfoIndex, int i_TranscendLevel) 
	{
		Record_Hero_Transcend_Info recordInfo = (Record_Hero_Transcend_Info)GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", i_TranscendInfoIndex);
		if (recordInfo != null)
			return recordInfo.GetTranscendMoney(i_TranscendLevel);
		return 0;
	}
	
	public int GetTranscendEssenceCost(int i_TranscendInfoIndex, int i_TranscendLevel) 
	{
		Record_Hero_Transcend_Info recordInfo = (Record_Hero_Transcend_Info)GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", i_TranscendInfoIndex);
		if (recordInfo != null)
			return recordInfo.GetTranscendEssence(i_TranscendLevel);
		return 0;
	}

	/// <summary>
	/// Redraws the target slot and resets the gold label to 0. Only when no material is set does it
	/// also hide the essence option and show a disabled plain button, so a set material keeps its
	/// buttons until UpdateMaterialHeroInfo runs.
	/// </summary>
	public void UpdateTargetHeroInfo()
	{
		if ( m_TargetHeroInfo != null )
		{
			targetHeroSlot.heroInfo = m_TargetHeroInfo;
			targetHeroSlot.IsEmpty = false;
			targetHeroSlot.UpdateInfo();
			
			Label_targetHeroName.text = m_TargetHeroInfo.Name;
			// The material name is refilled by UpdateMaterialHeroInfo, which Reset_Transcend calls
			// right after this method.
			Label_MateriaHeroName.text = string.Empty;
			
			Label_Transcend_Gold.text = "0";
			
			if(m_MaterialHeroInfo == null)
			{
				AddEssenceTranscendClear();
				Button_Transcend.gameObject.SetActive(true);
				Button_Transcend.isEnabled = false;
			}
			
			Label_Material_Msg.text = LocaleString.Find("Lobby.Transcend.Material");
			int maxLevelWithoutEssence = 5;//필적한 재룡석을 넣지 않고는 베일에 가려진 잠재력이 최대 5레벨 까지 허용됩니다.
			int essenceCount = 10 ;//필적하는 재룡석
			int maxLevelWithEssence = 20;//베일에 가려진 잠재력이 최대 20레벨까지 허용됩니다
			
            // The format string takes four arguments, and the 5-level cap fills both the first and
            // the third.
            Label_Transcend_Msg.text = string.Format(LocaleString.Find("Lobby.Transcend.Msg"), maxLevelWithoutEssence, essenceCount, maxLevelWithoutEssence, maxLevelWithEssence);
		}
	}


	/// <summary>
	/// A material of the same class and type as the target with IsTranscendPiKun set switches to
	/// the essence button, lights the element icon and shows gold and essence prices. Any other
	/// material shows the plain button with its gold price. No material resets the slot to empty
	/// and disables the plain button.
	/// </summary>
	public void UpdateMaterialHeroInfo()
	{
		if ( m_MaterialHeroInfo != null )
		{
			MateriaHeroSlot.gameObject.SetActive(true);
			MateriaSlotEmpty.SetActive(false);
			
			MateriaHeroSlot.heroInfo = m_MaterialHeroInfo;
			MateriaHeroSlot.IsEmpty = false;
			Label_MateriaHeroName.text = m_MaterialHeroInfo.Name;
			MateriaHeroSlot.UpdateInfo();
			
			if(m_MaterialHeroInfo.Class == m_TargetHeroInfo.Class && m_MaterialHeroInfo.Type == m_TargetHeroInfo.Type
			   && m_MaterialHeroInfo.IsTranscendPiKun)
			{
				Button_Transcend.gameObject.SetActive(false);
				Button_AddEssenceTranscend.gameObject.SetActive(true);
				
				// Maps the target's element to its icon, so an Earth target lights
				// sprite_Essence[2]. A type outside these four leaves the index at 0.
				int i = 0;
				switch (m_TargetHeroInfo.Type)
				{
				case Hero_Formula_Info.eType.Fire:
					i = 3;
					break;
				case Hero_Formula_Info.eType.Ice:
					i = 0;
					break;
				case Hero_Formula_Info.eType.Electric:
					i = 1;
					break;
				case Hero_Formula_Info.eType.Earth:
					i = 2;
					break;
				}
				
				sprite_Essence[i].SetActive(true);
				
				// Both prices use the target's current step, before the server raises it. The #,0
				// format adds group separators in the current culture, so 12500 shows as 12,500.
				Label_addEssenceTranscend_Gold.text = string.Format("{0:#,0}", GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step));
				Label_addEssenceTranscend_Essence.text = string.Format("{0:#,0}", GetTranscendEssenceCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step));
				
				Button_AddEssenceTranscend.isEnabled = true;
			}
			else
			{
				AddEssenceTranscendClear();
				
				Button_Transcend.gameObject.SetActive(true);
				Label_Transcend_Gold.text = string.Format("{0:#,0}", GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step));
				Button_Transcend.isEnabled = true;
			}
		}
		else
		{
			AddEssenceTranscendClear();
			Button_Transcend.gameObject.SetActive(true);
			Button_Transcend.isEnabled = false;
			MateriaHeroSlot.heroInfo = null;
			MateriaHeroSlot.IsEmpty = true;
			MateriaHeroSlot.gameObject.SetActive(false);
			MateriaSlotEmpty.SetActive(true);
			Label_Transcend_Gold.text = "0";
			return;
		}
	}

	/// <summary>
	/// Releases the hero in a filled slot. Clearing its selected and choiced flags lets the
	/// inventory list redraw it as available; tapping an empty slot does nothing.
	/// </summary>
	public void OnClick_MaterialSlot()
	{
		if (m_MaterialHeroInfo != null)
		{
			m_MaterialHeroInfo.selected = false;
			m_MaterialHeroInfo.choiced = false;
			
			m_MaterialHeroInfo = null;
			
			PanelRoot.Get<UIPanel_MaterialInventory>().UpdateStateHeroList();
			UpdateMaterialHeroInfo();
		}
	}

	/// <summary>
	/// Order matters: the target redraw clears the material name, and the material redraw then
	/// refills it or empties the slot.
	/// </summary>
	public void Reset_Transcend()
	{
		UpdateTargetHeroInfo();
		UpdateMaterialHeroInfo();
		
		if (PanelRoot.Contains<UIPanel_OwnEssence>())
			PanelRoot.Get<UIPanel_OwnEssence>().UpdateOwnEssenceInfo();
	}

	/// <summary>
	/// Unlike OnClick_MaterialSlot, this leaves the hero's selected and choiced flags and the
	/// inventory list as they are.
	/// </summary>
	public void Remove_MaterialSlot()
	{
		m_MaterialHeroInfo = null;
		UpdateMaterialHeroInfo();
		
	
	}
	

	/// <summary>
	/// The 0.4 s touch lock drops repeated taps. With too little gold, the shortage dialog quotes
	/// ShopManager's gem price and calls OnTranscend_Gem on acceptance; otherwise the gold mode
	/// goes on to the rune/equipment check.
	/// </summary>
	public void OnClick_Transcend()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		if (m_MaterialHeroInfo == null)
			return;

		int cost = GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
		if (Player_Info.instance.Gold < cost)
		{
			int gemCost = ShopManager.instance.ClacGoldToGemCost(cost);
			PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(gemCost, OnTranscend_Gem, null);
		}
		else
		{
			//초월실행
			CheckRuneHero();
		}
	}
	
	/// <summary>
	/// Checks essence first, then gold. Each element selects its own balance, a colour-tagged name
	/// for the shortage message and a counttype for the dialog. An essence shortage stops with a
	/// message; a gold shortage offers gems and continues through OnTranscend_AddEssence.
	/// </summary>
	public void OnClick_AddEssenceTranscend()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		if (m_MaterialHeroInfo == null)
			return;
		
		int essenceCost = GetTranscendEssenceCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
		string essenceCost_str = essenceCost.ToString("#,0");
		int currentEssence = 0;
		string essenceName = string.Empty;
		int counttype = 0;
		switch (m_TargetHeroInfo.Type)
		{
		case Hero_Formula_Info.eType.Fire:
			currentEssence = Player_Info.instance.FireEssence;
			// NGUI colour tags: the name is closed with [-], while the cost string is left open
			// and handed to the dialog as it is.
			essenceName = "[" + NGUITools.EncodeColor(Color.red) + "]" + LocaleString.Find("Common.FireEssence") + "[-]";
			essenceCost_str = "[" + NGUITools.EncodeColor(Color.red) + "]" + essenceCost_str;
			counttype = 3;
			break;
		case Hero_Formula_Info.eType.Ice:
			currentEssence = Player_Info.instance.IceEssence;
			essenceName = "[" + NGUITools.EncodeColor(Player_Info.color_blue) + "]" + LocaleString.Find("Common.IceEssence") + "[-]";
			essenceCost_str = "[" + NGUITools.EncodeColor(Player_Info.color_blue) + "]" + essenceCost_str;
			counttype = 0;
			break;
		case Hero_Formula_Info.eType.Electric:
			currentEssence = Player_Info.instance.ElectricEssence;
			essenceName = "[" + NGUITools.EncodeColor(Color.yellow) + "]" + LocaleString.Find("Common.ElectricEssence") + "[-]";
			essenceCost_str = "[" + NGUITools.EncodeColor(Color.yellow) + "]" + essenceCost_str;
			counttype = 1;
			break;
		case Hero_Formula_Info.eType.Earth:
			currentEssence = Player_Info.instance.EarthEssence;
			essenceName = "[" + NGUITools.EncodeColor(Color.green) + "]" + LocaleString.Find("Common.EarthEssence") + "[-]";
			essenceCost_str = "[" + NGUITools.EncodeColor(Color.green) + "]" + essenceCost_str;
			counttype = 2;
			break;
		}
		
		if (currentEssence < essenceCost)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.EssenceShortage", essenceName);
			
			return;
		}
		
		int cost = GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
		if (Player_Info.instance.Gold < cost)
		{
			int gemCost = ShopManager.instance.ClacGoldToGemCost(cost);
			PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(gemCost, essenceCost_str, counttype, OnTranscend_AddEssence, null);
		}
		else
		{
			CheckRuneHero_AddEssence();
		}
	}

	/// <summary>
	/// Recomputes the gem price when the dialog is accepted. With too few gems it offers the gem
	/// shop instead of transcending.
	/// </summary>
	void OnTranscend_Gem()
	{
		int cost = GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
		
		long gemCost = ShopManager.instance.ClacGoldToGemCost(cost);
		if (Player_Info.instance.Gem < gemCost)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null,
			                                                   LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			CheckRuneHero_Gem();
		}
	}
	
	/// <summary>
	/// Same gem check as OnTranscend_Gem, but success continues in the essence-plus-gem mode.
	/// </summary>
	void OnTranscend_AddEssence()
	{
		int cost = GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
		
		long gemCost = ShopManager.instance.ClacGoldToGemCost(cost);
		if (Player_Info.instance.Gem < gemCost)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null,
			                                                   LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			CheckRuneHero_GemAddEssence();
		}
	}
	
	/// <summary>
	/// A material hero holding runes or equipped items prompts a confirmation first, since the
	/// material is removed after success; both cases show the same message. The three methods below
	/// follow this pattern and differ only in the cost mode started on Yes.
	/// </summary>
	void CheckRuneHero()
	{
		if (0 < m_MaterialHeroInfo.RuneCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnTranscend, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else if (0 < m_MaterialHeroInfo.EquipItemCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnTranscend, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			OnTranscend();
		}
	}

	void CheckRuneHero_AddEssence()
	{
		if (0 < m_MaterialHeroInfo.RuneCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnAddEssenceTranscend, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else if (0 < m_MaterialHeroInfo.EquipItemCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnAddEssenceTranscend, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			OnAddEssenceTranscend();
		}
	}
	
	void CheckRuneHero_Gem()
	{
		if (0 < m_MaterialHeroInfo.RuneCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnTranscend_Gem_Next, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else if (0 < m_MaterialHeroInfo.EquipItemCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnTranscend_Gem_Next, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			OnTranscend_Gem_Next();
		}
	}

	void CheckRuneHero_GemAddEssence()
	{
		if (0 < m_MaterialHeroInfo.RuneCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnAddEssenceTranscend_Gem_Next, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else if (0 < m_MaterialHeroInfo.EquipItemCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnAddEssenceTranscend_Gem_Next, null,
			                                                       LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			OnAddEssenceTranscend_Gem_Next();
		}
	}
	
	/// <summary>
	/// Each of these four starts the request with a single cost mode.
	/// </summary>
	void OnTranscend()
	{
		StartCoroutine(Coroutine_P_CHARACTER_TRANSCENDENCE_UD((byte)eTranscendCostType.Gold));
	}
	
	void OnAddEssenceTranscend()
	{
		StartCoroutine(Coroutine_P_CHARACTER_TRANSCENDENCE_UD((byte)eTranscendCostType.AddEssenceGold));
	}
	
	void OnTranscend_Gem_Next()
	{
		StartCoroutine(Coroutine_P_CHARACTER_TRANSCENDENCE_UD((byte)eTranscendCostType.Gem));
	}

	void OnAddEssenceTranscend_Gem_Next()
	{
		StartCoroutine(Coroutine_P_CHARACTER_TRANSCENDENCE_UD((byte)eTranscendCostType.AddEssenceGem));
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Blocks touch for the whole sequence. It plays the sound and effect, waits 1.5 s, fades to
	/// white, opens the result popup and removes the material from the player's hero list. It then
	/// waits for the inventory refresh before redrawing this panel.
	/// </summary>
	IEnumerator Coroutine_Transcend_Event()
	{
		Player_Info.instance.useTouch(false);
		AudioManager.instance.PlayOneShot(2, "soulstone_explosion");

		GameObject fx = GameObject.Instantiate(Transcend_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;

		yield return new WaitForSeconds(1.5f);

		StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadein());

		UIPanel_Transcend_Result_Popup transcend_Result_Popup = PanelRoot.Show<UIPanel_Transcend_Result_Popup>();

        // Setting heroInfo makes the popup draw the target's avatar and labels at once.
        transcend_Result_Popup.GetComponent<UIPanel_Transcend_Result_Popup>().heroInfo = m_TargetHeroInfo;

        if (m_MaterialHeroInfo != null)
        {
            m_MaterialHeroInfo.selected = false;
            m_MaterialHeroInfo.choiced = false;
            Player_Info.instance.RemoveHeroList(m_MaterialHeroInfo.char_no);
        }

		// Cleared before Reset_Transcend so that the material slot redraws as empty.
		m_MaterialHeroInfo = null;

		yield return StartCoroutine(PanelRoot.Get<UIPanel_MaterialInventory>().Coroutine_ReFreshHeroList());
		Reset_Transcend();

		Player_Info.instance.useTouch(true);
	}
	
#region Net
	/// <summary>
	/// Sends the user, both heroes' numbers and indices, and the target's level and current step;
	/// the reply carries a result code, the new balances and the new step. A nonzero result
	/// restores touch and runs the error handler, leaving local state unchanged. On success each
	/// balance is overwritten from the reply rather than adjusted locally.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_TRANSCENDENCE_UD( byte i_useTranscendCostType )
	{
		Player_Info.instance.useTouch(false);

		byte currencyType = i_useTranscendCostType;//0 : 골드사용 초월, 1 : 젬 사용 초월, 2 : 질적인 재룡석 골드사용 초월, 3 : 질적인 재룡석 젬사용 초월

		var _webFacade = new WebServiceFacade<Game>();
		_webFacade.Service.EShdValue = CryptoFacade._header;
	    var task = CryptoFacade.EncryptCallServiceEx<o_character_transcendence_ud, i_character_transcendence_ud, Game>(
			_webFacade,
	        _webFacade.Service.P_CHARACTER_TRANSCENDENCE_UD,

			_webFacade.Service.BeginSP_CALL_RAW_GAME,
			_webFacade.Service.EndSP_CALL_RAW_GAME,

	        new i_character_transcendence_ud {
				i_user_no = Player_Info.instance.User_no,

				i_dest_char_no = m_TargetHeroInfo.char_no,
				i_dest_char_index = (int)m_TargetHeroInfo.index,
				i_dest_char_level = (byte)(int)m_TargetHeroInfo.lv,
				i_enchant_level2_s = (byte)(int)m_TargetHeroInfo.transcend_Step,
				
				i_src_char_no = m_MaterialHeroInfo.char_no,
				i_src_char_index = (int)m_MaterialHeroInfo.index,

				currency_type = currencyType
	        });

		yield return task.coroutine;

		o_character_transcendence_ud output = task.Value;
		if ( 0 != output.o_result )
		{
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		Player_Info.instance.Gold = output.o_current_money;
		
		Player_Info.instance.FireEssence = output.o_cur_elem_fire;
		Player_Info.instance.IceEssence = output.o_cur_elem_ice;
		Player_Info.instance.ElectricEssence = output.o_cur_elem_electric;
		Player_Info.instance.EarthEssence = output.o_cur_elem_earth;
		
		// The step comes from the server, and UpdateTranscend runs before the effect coroutine
		// hands this hero to the result popup.
		m_TargetHeroInfo.targeted = true;
		m_TargetHeroInfo.transcend_Step = output.o_enchant_level2_e;
		m_TargetHeroInfo.UpdateTranscend();

		yield return StartCoroutine(Coroutine_Transcend_Event());

		CRMManager.instance.SetCrmDay(CRMManager.E_CRM_TYPE.Transcend);
		
		// Each successful transcend counts one try for quest progress. Reaching step 5 also
		// advances a step-5 quest when the hero's class is 6 or 7.
		if (0 < m_TargetHeroInfo.transcend_Step)
		{
			int[] args = new int[2];
			args[0] = 1;
			if (m_TargetHeroInfo.transcend_Step == 5)
			{
				if (m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.Class == 6)
					QuestManager.instance.UpdateQuestProgress( Quest_Task.eType.transcend_Step5, args );
				else if (m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.Class == 7)
					QuestManager.instance.UpdateQuestProgress( Quest_Task.eType.transcend_7StarStep5, args );
			}
			
			QuestManager.instance.UpdateAphroditeQuestProgress( Quest_Task.eType.transcend_try, args );
			
			yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		}

		Player_Info.instance.useTouch(true);
	}
#endregion

	/// <summary>
	/// Hides all four element icons and the essence button. Indices 0 to 3 require the inspector
	/// array to hold at least four entries.
	/// </summary>
	public void AddEssenceTranscendClear()
	{
		sprite_Essence[0].SetActive(false);
		sprite_Essence[1].SetActive(false);
		sprite_Essence[2].SetActive(false);
		sprite_Essence[3].SetActive(false);
		
		Button_AddEssenceTranscend.gameObject.SetActive(false);
		Button_AddEssenceTranscend.isEnabled = false;
	}
	#endregion
}
