/*
 * Shows the candidate heroes of one soul-stone store step, lets the player pick heroes toward the
 * step's SelectCount, and runs the soul-stone draw and its gem-paid retries against the game web
 * service. storeSoulStoneHeroList must be assigned before the panel shows, because showing fires
 * onStart, which rebuilds hero info from it and fills the drag list. List items add and remove
 * picks through InsertHeroSelectList and RemoveHeroSelectList, while Update enables the gacha
 * button only when the pick count matches and the player has enough soul stones. A draw stores its
 * hero in m_NewHeroInfo and raises currentPhase, and Coroutine_ShowFX then opens a result popup
 * that reads both; a retry from that popup sends m_NewHeroInfo back to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStoneSelectGacha", "Anchor_Center")]
public class UIPanel_SoulStoneSelectGacha : MonoBehaviour
{
    public GameObject DragPanel;
    public GameObject Grid;
    public UILabel label_Title;
    public UILabel SelectCount_Value;
	public UILabel label_soulstone;
	public UIButton button_Gacha;
	public GameObject FxPanel;
	public GameObject FxTrans;
	public GameObject FxPrefab;

    private HeroInfo selectedHero;
	private HeroInfo m_NewHeroInfo;

    /// <summary>
    /// Level-1 hero info built from the store step's entries, in store order; UpdateItem indexes
    /// into it, so it must match the count the drag panel was initialised with.
    /// </summary>
    private List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();
    /// <summary>
    /// Picks keyed by hero index, so one index can be picked only once no matter how many HeroInfo
    /// objects share it.
    /// </summary>
    private Dictionary<long, HeroInfo> m_HeroSelectedList = new Dictionary<long, HeroInfo>();
	/// <summary>
	/// Heroes created through Player_Info during draws; the result popup's close button empties it.
	/// </summary>
	private List<HeroInfo> m_SoulStoneNewHeroList = new List<HeroInfo>();

	/// <summary>
	/// Only OnGacha_RETRY_OneMore sets this, and it sets it to true; once set, Coroutine_ShowFX
	/// sends every later result to the select popup.
	/// </summary>
	private bool IsOnMoreGachaHero = false;
	/// <summary>
	/// Draws completed in the current session: a first draw resets it to 0 and raises it to 1, and
	/// each retry adds one. Example: first draw 1, first retry 2, second retry 3, and at 3 ShowFX
	/// tells the popup no retries remain.
	/// </summary>
	private int currentPhase = 0;

    private void Awake()
    {
        PanelRoot.Register<UIPanel_SoulStoneSelectGacha>(this);
        // The list is rebuilt when showing finishes, not here; if storeSoulStoneHeroList is still
        // null then, the rebuild does nothing.
        GetComponent<ShowHidePanel>().onShowFinished = onStart;

        // Registers onExit as this panel's undo step, so going back hides the panel.
        UndoRoot.StackCommand(this, onExit, false);
    }

    private void onExit()
    {
        PanelRoot.Hide(this);
    }

    private void OnDisable()
    {
        // Dropping picks on disable means a re-shown panel starts at zero picks with the gacha
        // button disabled.
        m_HeroSelectedList.Clear();
    }

	private void Start()
	{
		SoulStoneNewHeroList.Clear ();
	}

    void OnDestroy()
    {
        DragPanel = null;
        Grid = null;
        label_Title = null;
        SelectCount_Value = null;
        label_soulstone = null;
		button_Gacha = null;
		FxPanel = null;
		FxTrans = null;
		FxPrefab = null;
        m_HeroInfoList = null;
        m_HeroSelectedList = null;
        storeSoulStoneHeroList = null;
        selectedHero = null;

		m_SoulStoneNewHeroList = null;
		m_NewHeroInfo = null;
    }

	public Store_SoulStoneHeroList storeSoulStoneHeroList { get; set;}

	public HeroInfo SelectedHero { get { return selectedHero; } }
	public List<HeroInfo> SoulStoneNewHeroList { get { return m_SoulStoneNewHeroList; } }
	public HeroInfo NewHeroInfo { get { return m_NewHeroInfo; } }
	/// <summary>
	/// A pick dictionary nulled by OnDestroy counts as empty.
	/// </summary>
	public bool IsHeroSelectedEmpty { get { if( m_HeroSelectedList == null ) return true; return m_HeroSelectedList.Count == 0; } }

	public bool isOnMoreGachaHero { get { return IsOnMoreGachaHero; } set { IsOnMoreGachaHero = value; } }
	public int CurrentPhase { get { return currentPhase; } }

	private void onStart()
    {
        StartCoroutine(Coroutine_ReFreshHeroList());
    }

    private void Update()
    {
		if( storeSoulStoneHeroList == null )
			return;

		// Rewritten every frame with picks so far and the required count, so the label follows
		// each insert and remove.
		SelectCount_Value.text = string.Format( LocaleString.Find("SoulStoneShop.SelectGacha.SelectCount"), m_HeroSelectedList.Count.ToString(), storeSoulStoneHeroList.SelectCount.ToString() );

		// The button is enabled only when the balance covers the step's price and picks equal
		// SelectCount exactly; e.g. price 300, balance 500 and 2 of 3 picked keeps it disabled.
		if( storeSoulStoneHeroList.SoulStone <= Player_Info.instance.SoulStone )
		{
			if(m_HeroSelectedList.Count == storeSoulStoneHeroList.SelectCount ) 
			{
				if( button_Gacha.isEnabled == false )
					button_Gacha.isEnabled = true;
			}
			else
			{
				if( button_Gacha.isEnabled == true )
					button_Gacha.isEnabled = false;
			}
		}
		else
		{
			if( button_Gacha.isEnabled == true )
				button_Gacha.isEnabled = false;
		}
    }

	public void UpdateInfo()
	{
		if( storeSoulStoneHeroList == null )
			return;

		label_Title.text = string.Format( LocaleString.Find("SoulStoneShop.SelectGacha.Title"), storeSoulStoneHeroList.SelectCount  );

		// Group separators are added, e.g. 12500 shows as 12,500 in an English culture.
		label_soulstone.text = string.Format("{0:#,0}", storeSoulStoneHeroList.SoulStone);

		// The counter is reset to zero here regardless of current picks; Update corrects it on the
		// next frame.
		SelectCount_Value.text = string.Format( LocaleString.Find("SoulStoneShop.SelectGacha.SelectCount"), 0, storeSoulStoneHeroList.SelectCount.ToString() );
	}

    IEnumerator Coroutine_ReFreshHeroList()
    {
		if( storeSoulStoneHeroList == null )
			yield break;

        // Touch stays off and the loading panel stays up until both list steps finish; a null
        // store list exits above without touching either.
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();

        m_HeroInfoList.Clear();

        HeroInfo hero = null;

        for (int i = 0; i < storeSoulStoneHeroList.storeSoulStoneHeroInfo.Length ; i++)
        {
            // Entries for which CreateHero_ByIndex returns null are skipped, so the list can be
            // shorter than the store array.
            hero = Player_Info.instance.CreateHero_ByIndex(storeSoulStoneHeroList.storeSoulStoneHeroInfo[i].Index, 1);

            if (hero != null)
            {
				m_HeroInfoList.Add( hero);
            }
        }

		ClearAllTargetedHeroList ();

        // Old items are removed before the drag panel is re-initialised with the new count.
        yield return StartCoroutine(Coroutine_DeleteAllHeroList());
        yield return StartCoroutine(Coroutine_AddHeroList());

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }

    /// <summary>
    /// Binder the drag panel calls to fill an item for a list index; an index at or past the hero
    /// count leaves the item unchanged.
    /// </summary>
    private void UpdateItem(UIListItem item, int index)
    {
        var heroItem = item.Target.GetComponent<UIItem>();

        if (index >= m_HeroInfoList.Count)
            return;

        if (null != heroItem)
        {
            heroItem.heroInfo = m_HeroInfoList[index];
            heroItem.UpdateInfo();
        }
    }

    IEnumerator Coroutine_AddHeroList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        // Static widgets are switched off while items are created and positioned, then the saved
        // setting is restored after the panel refresh.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Init gets the hero count and UpdateItem as binder; the loop below keeps waiting frame by
        // frame until InitComplete reports true.
        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

        while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
            yield return new WaitForEndOfFrame();

        // The grid is repositioned before the scroll position resets, so the reset uses the final
        // item layout.
        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllHeroList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    public void ClearAllChoicedHeroList()
    {
        // Clears choiced on the first hero found with it set, then stops searching.
        foreach (HeroInfo heroInfo in m_HeroInfoList)
        {
            if (heroInfo.choiced)
            {
                heroInfo.choiced = false;
                break;
            }
        }

        // Asks each active grid item to redraw its choiced mark; inactive children are skipped.
        var childCount = Grid.transform.childCount;
        if (childCount <= 0)
            return;

        for (int i = 0; i < childCount; i++)
        {
            var childTransform = Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            var child = childTransform.gameObject;
            if (child == null)
                continue;

            if (child.activeSelf == false)
                continue;

            var heroItem = child.GetComponent<UIItem>();
            if (null != heroItem)
            {
                heroItem.Update_Item_ChoicedCheck();
            }
        }
    }

	public void ClearAllTargetedHeroList()
	{
		// Clears targeted on the first hero found with it set, then stops searching.
		foreach (HeroInfo heroInfo in m_HeroInfoList)
		{
			if (heroInfo.targeted)
			{
				heroInfo.targeted = false;
				break;
			}
		}
	}

	public void UpdateStateHeroList()
    {
		// Same child walk as ClearAllChoicedHeroList, but each active item redraws its state
		// instead.
		var childCount = Grid.transform.childCount;
        if (childCount <= 0)
            return;

        for (int i = 0; i < childCount; i++)
        {
            var childTransform = Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            var child = childTransform.gameObject;
            if (child == null)
                continue;

            if (child.activeSelf == false)
                continue;

            var heroItem = child.GetComponent<UIItem>();
            if (null != heroItem)
            {
                heroItem.Update_Item_State();
            }
        }
    }

	private void OnClick_Button_Close()
	{
		// When UITouchBlocker.TryLock refuses the 0.4-second lock, the tap is ignored.
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Full once picks reach SelectCount; with no store list it reports not full.
	/// </summary>
	public bool IsSelectHeroListFull() 
	{
		if( storeSoulStoneHeroList == null )
			return false;

		if( m_HeroSelectedList.Count < storeSoulStoneHeroList.SelectCount )
			return false;

		return true;
	}

	/// <summary>
	/// Returns true only when the hero's index was not yet picked; a null hero or a repeated index
	/// returns false and changes nothing. No SelectCount cap is applied here.
	/// </summary>
	public bool InsertHeroSelectList( HeroInfo i_heroInfo )
	{
		if( i_heroInfo == null )
			return false;

		if( m_HeroSelectedList.ContainsKey( i_heroInfo.index ) == false )
		{
			m_HeroSelectedList.Add( i_heroInfo.index, i_heroInfo );
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns true only when the hero's index was picked and is now removed; a null hero or an
	/// unpicked index returns false.
	/// </summary>
	public bool RemoveHeroSelectList( HeroInfo i_heroInfo )
	{
		if( i_heroInfo == null )
			return false;

		if( m_HeroSelectedList.ContainsKey( i_heroInfo.index ) == true )
		{
			m_HeroSelectedList.Remove( i_heroInfo.index );
			return true;
		}
		return false;
	}

	private void OnClick_Gacha()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;


		// The price is checked again on click, even though Update already disables the button when
		// the balance is short.
		if( Player_Info.instance.SoulStone < storeSoulStoneHeroList.SoulStone )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("SoulStoneShop.SoulStoneShortage"));
			return;
		}

		// One free hero slot is needed: with 40 heroes and 40 slots, 41 exceeds 40, so the
		// inventory-shortage message opens with an offer to extend.
		int iHeroCount = Player_Info.instance.HeroList.Count + 1;
		if(Player_Info.instance.HeroSlotCount < iHeroCount)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven );
			return;
		}

		StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_G());
	}

	void OnOpenExtendHeroInven()
	{
		ShopManager.instance.OnOpenExtendHeroInven();
	}

	/// <summary>
	/// Called by the result popup's gem retry; it turns on retry mode before asking the server to
	/// replace the current drawn hero.
	/// </summary>
	public void OnGacha_RETRY_OneMore()
	{
		isOnMoreGachaHero = true;
		StartCoroutine( Coroutine_P_CHARACTER_SOUL_STONE_GACHA_RETRY_U() );
	}

	public IEnumerator Coroutine_ShowFX()
	{
		FxPanel.SetActive(true);
		AudioManager.instance.PlayOneShot(2, "soulstone_explosion");
		GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;    
		fx.transform.parent = FxTrans.transform;        
		// After 1.1 seconds of effect the FX panel hides and a result popup is chosen.
		yield return new WaitForSeconds( 1.1f );
		FxPanel.SetActive(false);

		// With the retry console value at 1: in retry mode the select popup opens, flagged as out
		// of retries once currentPhase passes 2; outside retry mode only phase 1 opens the result
		// popup. Any other value always opens the result popup.
		if( ConsoleValue.Find("ReTrySoulStoneGachaHero") == 1.0f )
		{
			if( IsOnMoreGachaHero == true )
			{
				if( currentPhase > 2 )
					PanelRoot.Show<UIPanel_SoulStone_Result_Select_Popup>().NoMoreReTrySoulStoneGachaHero = true;
				else
					PanelRoot.Show<UIPanel_SoulStone_Result_Select_Popup>().NoMoreReTrySoulStoneGachaHero = false;

				PanelRoot.Show<UIPanel_SoulStone_Result_Select_Popup>().heroInfo = m_NewHeroInfo;

				PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().UpdateSelectHeroList();
			}
			else
			{
				if( currentPhase == 1 )
				{	
					// The flag is set before heroInfo because the result popup's heroInfo setter
					// builds its buttons from that flag right away.
					PanelRoot.Show<UIPanel_SoulStone_Result_Popup>().NoMoreReTrySoulStoneGachaHero = false;
					PanelRoot.Get<UIPanel_SoulStone_Result_Popup>().heroInfo = m_NewHeroInfo;
				}
			}
		}
		else
		{
			PanelRoot.Show<UIPanel_SoulStone_Result_Popup>().NoMoreReTrySoulStoneGachaHero = false;
			PanelRoot.Get<UIPanel_SoulStone_Result_Popup>().heroInfo = m_NewHeroInfo;
		}

		yield break;
	}

	public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_G()
	{
		Player_Info.instance.useTouch(false);
		// A fresh draw restarts the phase count.
		currentPhase = 0;

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		List<selectHero_elem> list_sel_char = new List<selectHero_elem>();
		foreach (var item in m_HeroSelectedList)
		{
			// Each pick is sent as its hero index, with its Class narrowed to a byte as the grade.
			list_sel_char.Add(new selectHero_elem { 
				char_index = item.Value.index,
				char_grade = (byte)item.Value.Class,
			});
		}

		// Sends user number, store step as a byte and the picks through the encrypted raw game
		// call, then waits for the reply.
		var arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_SOUL_STONE_G,
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			new i_soul_stone_gacha
            {
				i_user_no			= Player_Info.instance.User_no,
                i_step              = (byte) storeSoulStoneHeroList.Step,
				selectHeroList		= list_sel_char.ToArray(),
            });
		yield return arEncrypt.coroutine;
		o_soul_stone_gacha output = arEncrypt.Value;

		// Any non-zero result turns touch back on and hides this panel. One specific code shows
		// the shop's soul-stone error, with ShopManager.SoulStoneHeroList as the confirm callback.
		// Every other code goes to the shared error handler first.
		if(output.o_result != 0)
		{
			Player_Info.instance.useTouch(true);
			if (output.o_result == 102300003)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.SoulStone.Error"), ShopManager.instance.SoulStoneHeroList);
				PanelRoot.Hide(this);

				yield break;
			}
			yield return RootScript.HandleLogicErrorWebService(output);
			PanelRoot.Hide(this);
			yield break;
		}

		// The server's balance replaces the local soul-stone count, and an open store panel
		// refreshes its soul-stone tab.
		Player_Info.instance.SoulStone = (uint)output.o_current_soul_stone;
		if (PanelRoot.Contains<UIPanel_Store>())
		{
			var panel = PanelRoot.Get<UIPanel_Store>();
			panel.Refresh_SoulStoneTab();
		}

		CreateHeroDesc desc = new CreateHeroDesc(); 
        desc.Clear();

		desc.char_no						= output.o_char_no; 
		desc.char_index						= output.o_char_index; 
		desc.char_level						= 1;

		// Only with retries enabled is the drawn hero also created through CreateHero and queued
		// in SoulStoneNewHeroList.
		if( ConsoleValue.Find("ReTrySoulStoneGachaHero") == 1.0f )
		{
			var	newHeroInfo				= Player_Info.instance.CreateHero(desc);
			
			if(newHeroInfo != null)
			{
				PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList.Add(newHeroInfo);
			}
		}

		// A separate display info for the popup, flagged new and given the event skill and shop
		// status buff; a later retry sends its char_no and index.
		m_NewHeroInfo						= Player_Info.instance.CreateHeroInfo(desc);
		if (m_NewHeroInfo != null)
		{
			m_NewHeroInfo.new_hero			= true;
			m_NewHeroInfo.event_skill		= Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
			m_NewHeroInfo.CharacterStatusUp	= Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
		}

		// The illustration update gets the hero index only if Table_Hero_Info has it; otherwise it
		// gets an empty array.
		List<int> heroIndexList = new List<int>();
		Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_index) as Record_Hero_Info;
		if (recordHeroInfo != null)
		{
			heroIndexList.Add(output.o_char_index);
		}
		yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));

		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.get_hero, new int[] { 1, 0 });
		QuestManager.instance.UpdateAphroditeQuestProgress( Quest_Task.eType.get_hero, new int[] { 1, 0 });

		// Raised before ShowFX, which picks the popup from currentPhase; after a first draw it is
		// 1.
		++currentPhase;

		yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

		yield return StartCoroutine( Coroutine_ShowFX() );
		// Touch stays off through the effect and a further 0.2 seconds.
		yield return new WaitForSeconds( 0.2f );

		Player_Info.instance.useTouch(true);
	}

	public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_GACHA_RETRY_U()
	{
		//젬스톤 감소
	
		Player_Info.instance.useTouch(false);
	
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		// Sends the current drawn hero's char_no and index with the step, so m_NewHeroInfo must
		// hold the result of an earlier draw.
		var arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_SOUL_STONE_GACHA_RETRY_U,
		                                                  webFacade.Service.BeginSP_CALL_RAW_GAME,
		                                                  webFacade.Service.EndSP_CALL_RAW_GAME,
		                                                  new i_soul_stone_gacha_retry_u
		                                                  {
			i_user_no		= Player_Info.instance.User_no,
			i_step			= (byte) storeSoulStoneHeroList.Step,
			i_char_no		= m_NewHeroInfo.char_no,
			i_char_index	= (int) m_NewHeroInfo.index,
		});
		yield return arEncrypt.coroutine;
		o_soul_stone_gacha_retry_u output = arEncrypt.Value;

		// Unlike the first draw, every failure code goes straight to the shared handler.
		if (output.o_result != 0)
		{
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService(output);
			PanelRoot.Hide(this);
			yield break;
		}

		// The server's gem balance replaces the local count.
		Player_Info.instance.Gem = (uint)output.o_current_gemstone;

		CreateHeroDesc desc = new CreateHeroDesc(); 
		desc.Clear();
		
		desc.char_no				= output.o_char_no; 
		desc.char_index				= output.o_char_index; 
		desc.char_level				= 1;

		// Unlike the first draw, the new hero is created and queued whatever the console value.
		var	newHeroInfo				= Player_Info.instance.CreateHero(desc);
		
		if(newHeroInfo != null)
		{
			PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList.Add(newHeroInfo);
		}
		
		// Replaces m_NewHeroInfo, so the next retry sends this hero.
		m_NewHeroInfo				= Player_Info.instance.CreateUpdateHeroInfo(desc);
		m_NewHeroInfo.new_hero		= true;
		m_NewHeroInfo.event_skill	= Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
		m_NewHeroInfo.CharacterStatusUp	= Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

		List<int> heroIndexList = new List<int>();
		Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_index) as Record_Hero_Info;
		if (recordHeroInfo != null)
		{
			heroIndexList.Add(output.o_char_index);
		}
		yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));

		// Raised before ShowFX so the popup sees the new retry count.
		++currentPhase;

		yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		
		yield return StartCoroutine( Coroutine_ShowFX() );
		yield return new WaitForSeconds( 0.2f );
		
		Player_Info.instance.useTouch(true);
	}
}
