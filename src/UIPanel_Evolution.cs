/*
 * Runs the hero evolution panel: the player picks a target hero and a material hero, sees the cost
 * and a preview of the result, and sends the evolution request to the game server.
 * UpdateTargetHeroInfo, UpdateMaterialHeroInfo and UpdateResultHeroInfo redraw the three slots
 * from the cached HeroInfo fields, so those fields must be set before the matching Update call.
 * OnClick_Evolution checks gold, gems and a runed or equipped material, then starts
 * Coroutine_P_CHARACTER_EVOLUTION_CD. That coroutine stores the new hero in m_NewHeroInfo, raises
 * currentPhase and plays the result effect and popup. OnEvolution_RETRY then switches to random
 * mode, makes m_NewHeroInfo the next target and starts the retry request, paid in gems or tickets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Evolution", "Anchor_Center")]
public class UIPanel_Evolution : MonoBehaviour
{
	// #region UI Components
	public UIButton 		Button_Evolution;
	/// <summary>
	/// Shows the gold price of a normal evolution with thousands separators, or "0" when no
	/// material is chosen.
	/// </summary>
	public UILabel 			Label_Evolution_Gold;

	/// <summary>
	/// FxTrans gives the position and parent of the UIFxPrefab instance spawned by
	/// Coroutine_Evolution_Event; FX is switched on after the panel shows and off when it hides or
	/// exits.
	/// </summary>
	public GameObject		FxTrans;
	public GameObject	    UIFxPrefab;
	public GameObject		FX;

	public UIItem_PartySlot	targetHeroSlot;
	public UILabel			Label_targetHeroName;
	
	/// <summary>
	/// MateriaHeroSlot and MateriaSlotEmpty are shown in turn: the filled slot while a material is
	/// set, the empty placeholder otherwise; random mode hides both.
	/// </summary>
	public UIItem_PartySlot	MateriaHeroSlot;
	public UILabel			Label_Material;
	public UILabel			Label_MateriaHeroName;

	public GameObject		MateriaSlotEmpty;

	/// <summary>
	/// In random mode only one of Gem_Sacrifice and Coupon_Sacrifice is active, chosen by
	/// IsrandomEvolutionUseGem; normal mode hides both.
	/// </summary>
	public GameObject		Gem_Sacrifice;
	public    UILabel Label_Gem;
	public GameObject       Coupon_Sacrifice;
	
	/// <summary>
	/// ResultHeroSlot shows a concrete preview hero; ResultSlotEmpty, ResultClass and
	/// Resultsprite_Frame take its place when only a class icon and frame can be shown.
	/// </summary>
	public UIItem_PartySlot	ResultHeroSlot;
	public UILabel			Label_ResultHeroName;
	
	public GameObject		ResultSlotEmpty;
    public UIClassIcon ResultClass;
    public UITextureFromAssetBundle Resultsprite_Frame;
	// #endregion

    // #region Private Members
    private HeroInfo m_TargetHeroInfo = null;							// 진화 시킬 캐릭터
	private HeroInfo m_MaterialHeroInfo = null;							// 진화 재료에 이용되는 캐릭터
	private HeroInfo m_ResultHeroInfo = null;							// 진화 결과 후의 캐릭터
    /// <summary>
    /// Hero built from the server reply after each successful evolution or retry; passed to the
    /// result popups and used as the next target by OnEvolution_RETRY.
    /// </summary>
    private HeroInfo m_NewHeroInfo = null;
	/// <summary>
	/// Grows by one for each success on the random-enabled paths where CreateHero returns a hero;
	/// it is cleared only in Start.
	/// </summary>
	private List<HeroInfo> m_EvolutionNewHeroList = new List<HeroInfo>();    //진화 결과 리스트

    /// <summary>
    /// Incremented after each successful server call, so it is 1 after the first evolution and 4
    /// after three retries; reset to 0 in Start and OnDisable.
    /// </summary>
    private int currentPhase = 0;                                       //몇번까지 진화했는지 저장
    /// <summary>
    /// Retries leave this unchanged, so random prices are looked up by the class the chain started
    /// from, combined with currentPhase.
    /// </summary>
    private int start_evolution_class = 0;                               //진화 시작할때 클래스 저장

    /// <summary>
    /// Set only by OnEvolution_RETRY and cleared by OnDisable; it switches all three Update methods
    /// to their random-mode layout.
    /// </summary>
    private bool isRandomEvolution = false;
    /// <summary>
    /// Defaults to true, so the gem cost view is shown unless a caller sets it to false.
    /// </summary>
    private bool israndomEvolutionUseGem = true;
    // #endregion
    public HeroInfo NewHeroInfo
    {
        get { return m_NewHeroInfo; }
    }

    public List<HeroInfo> EvolutionNewHeroList                   
    {
        get{ return m_EvolutionNewHeroList; }
    }

    public int CurrentPhase
    {
        get { return currentPhase; }
    }

    public int StartEvolutionClass
    {
        get { return start_evolution_class; }
    }

    public bool IsRandomEvolution
    {
        get { return isRandomEvolution; }
    }

    public bool IsrandomEvolutionUseGem
    {
        get { return israndomEvolutionUseGem; }
        set { israndomEvolutionUseGem = value; }
    }
    /// <summary>
    /// The setter dereferences value to set targeted, so it must not be assigned null; it does not
    /// redraw, so callers follow it with UpdateTargetHeroInfo.
    /// </summary>
    public HeroInfo TargetHeroInfo																				/* 진화 시킬 캐릭터 */
    {
		get
        {
            return m_TargetHeroInfo;
        }
        set
        {
            m_TargetHeroInfo = value;
            m_TargetHeroInfo.targeted = true;
        }
    }
    
    /// <summary>
    /// A plain store with no redraw; callers follow it with UpdateMaterialHeroInfo. The selected
    /// flag is not set here, but OnDisable clears it.
    /// </summary>
    public HeroInfo MaterialHeroInfo																			/* 진화 시킬 재료 캐릭터 */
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

	// #region MonoBehaviour Functions
	void Awake()
	{
		// Registers this instance so PanelRoot.Get<UIPanel_Evolution>() can find it, as
		// UpdateMaterialHeroInfo does for its material label.
		PanelRoot.Register<UIPanel_Evolution>(this);
		//뒤로가기 스텍에 현재 UI를 올려놓음.
		UndoRoot.StackCommand(this, exitEvolution, false);

		//쇼 우..or 히드 비긴..일때만 인벤토리창 show,hide
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
		// The material inventory is opened only once the show animation has finished and is closed
		// as soon as the hide begins.
		GetComponent<ShowHidePanel>().onHideBegin = onHideBegin;
	}

	void OnDestroy()
	{
		// Drops every inspector and cached reference on destruction, including the new-hero list.
		Button_Evolution	= null;
		Label_Evolution_Gold		= null;
		
		FxTrans					= null;
		UIFxPrefab				= null;
		FX						= null;
		
		targetHeroSlot			= null;
		Label_targetHeroName		= null;
		
		MateriaHeroSlot			= null;
		Label_Material				= null;
		Label_MateriaHeroName		= null;
		
		MateriaSlotEmpty		= null;
		
		Gem_Sacrifice			= null;
        Label_Gem = null;
        Coupon_Sacrifice        = null;
        
		ResultHeroSlot			= null;
		Label_ResultHeroName		= null;
		
		ResultSlotEmpty			= null;
        ResultClass             = null;
        Resultsprite_Frame      = null;
		
		m_TargetHeroInfo		= null;
		m_MaterialHeroInfo		= null;
        m_ResultHeroInfo        = null;
        m_NewHeroInfo           = null;
        m_EvolutionNewHeroList  = null;
	}

    void onShowFinished()
    {
        // Enables the panel effect before opening the owned-goods panel.
        FX.SetActive(true);

		// 재료 선택창을 채워준다.
		PanelRoot.Show<UIPanel_OwnGoods>();
    }

    void onHideBegin()
    {
		// Hides the owned-goods panel only if PanelRoot still holds it, so an already closed panel
		// is not hidden again.
		FX.SetActive(false);
		
        if(PanelRoot.Contains<UIPanel_OwnGoods>())
           	PanelRoot.Hide<UIPanel_OwnGoods>();
    }

    /// <summary>
    /// Performs the same cleanup as onHideBegin, then tells the character-select state that
    /// evolution has closed; this runs when the undo stack entry pushed in Awake fires.
    /// </summary>
    void exitEvolution()
    {
		FX.SetActive(false);
        if (PanelRoot.Contains<UIPanel_OwnGoods>())
            PanelRoot.Hide<UIPanel_OwnGoods>();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEvolution();
    }
    
    // Use this for initialization
	void Start()
	{
        // Runs once per component lifetime, unlike OnDisable, which resets state on each disable.
        // The target must already be assigned for UpdateTargetHeroInfo to draw anything.
        currentPhase            = 0;
        start_evolution_class   = 0;
		UpdateTargetHeroInfo();
        m_EvolutionNewHeroList.Clear();
	}
    
    void OnDisable()
    {
    	// Releases the material's selected flag before dropping the reference. With
    	// isRandomEvolution now false and no material, UpdateMaterialHeroInfo takes the normal
    	// empty branch: placeholder shown, gold "0", button disabled.
    	if (m_MaterialHeroInfo != null)
	        m_MaterialHeroInfo.selected = false;
        isRandomEvolution       = false;
        currentPhase            = 0;
        m_TargetHeroInfo = null;                                                                                      /* 진화 시킬 캐릭터 */
	    m_MaterialHeroInfo = null;      
        m_ResultHeroInfo = null;
        
        UpdateMaterialHeroInfo();
    }

    /// <summary>
    /// Looks up the price row keyed by class in Table_Hero_Price_Info; a missing row yields 0.
    /// UpdateMaterialHeroInfo passes the material's class here, while OnClick_Evolution passes the
    /// target's class.
    /// </summary>
    public int GetEvolutionPrice(int i_Class)                                                                         /* 클래스에 맞는 진화비용을 가져온다. */
    {
        Record_Hero_Price_Info rec = (Record_Hero_Price_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Price_Info", i_Class);
        if (rec != null)
        {
            return (int)rec.EvolutionPrice;    
        }
        return 0;
    }

    /// <summary>
    /// Phases 1, 2 and 3 map to RandomPrice_Phase_1 to _3. Any other phase, such as 0 or 4, or a
    /// missing row, returns 0.
    /// </summary>
    public int GetEvolutionRendomPrice(int i_Class, int i_phase)                                                                         /* 클래스, 페이즈에 맞는 랜덤 진화비용을 가져온다. */
    {
        Record_Hero_Price_Info rec = (Record_Hero_Price_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Price_Info", i_Class);
        if (rec != null)
        {
            if(i_phase == 1)
            {
                return (int)rec.RandomPrice_Phase_1;
            }
            else if(i_phase == 2)
            {
                return (int)rec.RandomPrice_Phase_2;
            }
            else if (i_phase == 3)
            {
                return (int)rec.RandomPrice_Phase_3;
            }
        }
        return 0;
    }

	public void UpdateTargetHeroInfo()
    {
    	// Does nothing while no target is set, so all labels keep their previous text.
    	if (m_TargetHeroInfo != null)
        {
        	targetHeroSlot.heroInfo = m_TargetHeroInfo;																			/* 진화할 캐릭터 설정 */
        	targetHeroSlot.IsEmpty = false;
        	targetHeroSlot.UpdateInfo();																				
        	Label_targetHeroName.text = m_TargetHeroInfo.Name;
        	Label_MateriaHeroName.text = string.Empty;
        	Label_ResultHeroName.text = string.Empty;
            Label_Evolution_Gold.text = "0";
            
            // The button is only ever disabled here, never enabled; UpdateMaterialHeroInfo
            // re-enables it once a material exists.
            if (m_MaterialHeroInfo == null)
            	Button_Evolution.isEnabled   = false;
            // The localized format receives the target's class as its first argument.
            Label_Material.text = string.Format(LocaleString.Find("Common.NeedMaterialHero"), m_TargetHeroInfo.Class);
            
            // The result is cleared and redrawn every time the target changes, so the preview
            // always follows the current target.
            m_ResultHeroInfo = null;
            UpdateResultHeroInfo();
        }
    }

	public void UpdateMaterialHeroInfo()
    {
        // 랜덤진화선택
        if (isRandomEvolution)
        {
            // In random mode no material hero is used: the material is cleared, both material
            // views and the evolve button are hidden, and the label switches to the sacrifice
            // text.
            m_MaterialHeroInfo = null;
            MateriaHeroSlot.heroInfo = null;                                                                                       /* 진화 재료 캐릭터 UI 해제 */
            MateriaHeroSlot.IsEmpty = true;
            MateriaHeroSlot.gameObject.SetActive(false);
            MateriaSlotEmpty.SetActive(false);
            Label_MateriaHeroName.text = string.Empty;
            Label_ResultHeroName.text = string.Empty;
            
            Button_Evolution.gameObject.SetActive(false);


            PanelRoot.Get<UIPanel_Evolution>().Label_Material.text = LocaleString.Find("Common.Sacrifice");

            if(IsrandomEvolutionUseGem)
            {
                Gem_Sacrifice.SetActive(true);
                Coupon_Sacrifice.SetActive(false);    
                
                if(m_TargetHeroInfo != null)
                {
                    // Example: right after the first normal evolution currentPhase is 1, so the
                    // phase-1 random price of start_evolution_class is shown. A price of 0 leaves
                    // Gem_Sacrifice's label showing its previous value.
                    int price = GetEvolutionRendomPrice(start_evolution_class,currentPhase);
                    if(price != 0)
                        Label_Gem.text = price.ToString();
                }
            }
            else
            {
                Coupon_Sacrifice.SetActive(true);
                Gem_Sacrifice.SetActive(false);    
            }

        }
        else // 일반 진화
        {
            // Normal mode hides both sacrifice views whether or not a material is set.
            Gem_Sacrifice.SetActive(false);
            Coupon_Sacrifice.SetActive(false);

            if (m_MaterialHeroInfo != null)
            {
                MateriaHeroSlot.gameObject.SetActive(true);
                MateriaSlotEmpty.SetActive(false);

                MateriaHeroSlot.heroInfo = m_MaterialHeroInfo;                                                                              /* 진화 재료 캐릭터 UI 설정 */
                MateriaHeroSlot.IsEmpty  = false;
                
                Label_MateriaHeroName.text = m_MaterialHeroInfo.Name;
                
                MateriaHeroSlot.UpdateInfo();

                // Priced by the material's class. "{0:#,0}" turns 12500 into "12,500" and 0 into
                // "0".
                int price = GetEvolutionPrice(m_MaterialHeroInfo.Class);
                Label_Evolution_Gold.text = string.Format("{0:#,0}", price);

                Button_Evolution.isEnabled = true;
            }
            else
            {
                MateriaHeroSlot.heroInfo = null;                                                                                       /* 진화 재료 캐릭터 UI 해제 */
                MateriaHeroSlot.IsEmpty = true;
                MateriaHeroSlot.gameObject.SetActive(false);
                MateriaSlotEmpty.SetActive(true);
                Label_MateriaHeroName.text = string.Empty;
                Label_ResultHeroName.text = string.Empty;

                Label_Evolution_Gold.text   = "0";
                // Without a material, the price is reset and the button disabled, so
                // OnClick_Evolution cannot be reached with a null material from this panel.
                Button_Evolution.isEnabled   = false;
            }
        }
    }

	public void UpdateResultHeroInfo()
    {

        if(isRandomEvolution)
        {
            // In random mode no preview hero is built; the empty slot shows the target's current
            // class icon, not the class plus one.
            m_ResultHeroInfo    = null;
            Label_ResultHeroName.text = string.Empty;
            ResultHeroSlot.heroInfo = null;                                                                                       /* 진화 재료 캐릭터 UI 해제 */
            ResultHeroSlot.IsEmpty = true;
            ResultHeroSlot.gameObject.SetActive(false);
            ResultSlotEmpty.SetActive(true);

            if (m_TargetHeroInfo == null)
                return;

            ResultClass.SetHeroClass(m_TargetHeroInfo.Class, (int)m_TargetHeroInfo.recordHeroInfo.ClassMax);

            // Classes 1 to 3 share one frame and 4 to 7 each have their own; any other value
            // leaves the previous sprite in place.
            switch (ResultClass.HeroClass)
            {
                case 1:
                case 2:
                case 3:
                    Resultsprite_Frame.spriteName = "character_frame";
                    break;

                case 4:
                    Resultsprite_Frame.spriteName = "character_frame_c";
                    break;

                case 5:
                    Resultsprite_Frame.spriteName = "character_frame_s";
                    break;

                case 6:
                    Resultsprite_Frame.spriteName = "character_frame_g";
                    break;

                case 7:
                    Resultsprite_Frame.spriteName = "character_frame_p";
                    break;
            }
            return;
        }

        // A concrete preview is built only when the target's record has a nonzero EvolutionIndex.
        // It is a level-1 hero carrying the target's ultimate data; if creation returns null, the
        // slot keeps its previous state.
        if(m_TargetHeroInfo != null && m_TargetHeroInfo.recordHeroInfo.EvolutionIndex != 0)
        {
            m_ResultHeroInfo    = Player_Info.instance.CreateHero_ByIndex(m_TargetHeroInfo.recordHeroInfo.EvolutionIndex, 1);                                                     /* 진화할 캐릭터 ID와 기타 기본정보 설정 */
            if (m_ResultHeroInfo != null)
            {
                m_ResultHeroInfo.SetEssenceStempInfo(m_TargetHeroInfo.ultimate_dataField, true);

                ResultHeroSlot.gameObject.SetActive(true);
                ResultSlotEmpty.SetActive(false);
                ResultHeroSlot.heroInfo = m_ResultHeroInfo;                                                                                       /* 진화 재료 캐릭터 UI 해제 */
                ResultHeroSlot.IsEmpty = false;
                Label_ResultHeroName.text = m_ResultHeroInfo.Name;
                ResultHeroSlot.UpdateInfo();
            }
        }
		else
		{
			// With no evolution index, or no target, the slot is emptied and only a class icon and
			// frame are previewed.
			Label_ResultHeroName.text = string.Empty;
			ResultHeroSlot.heroInfo = null;                                                                                       /* 진화 재료 캐릭터 UI 해제 */
            ResultHeroSlot.IsEmpty = true;
            ResultHeroSlot.gameObject.SetActive(false);
            ResultSlotEmpty.SetActive(true);

            if (m_TargetHeroInfo == null)
                return;

            // Class 6 is shown unchanged; any other class is shown one higher. For example, class
            // 4 displays class 5 with the "character_frame_s" frame, provided SetHeroClass keeps
            // that value.
            if (m_TargetHeroInfo.Class == 6)
            {
                ResultClass.SetHeroClass(m_TargetHeroInfo.Class, (int)m_TargetHeroInfo.recordHeroInfo.ClassMax);
            }
            else
            {
                ResultClass.SetHeroClass(m_TargetHeroInfo.Class + 1, (int)m_TargetHeroInfo.recordHeroInfo.ClassMax);
            }

            switch (ResultClass.HeroClass)
            {
                case 1:
                case 2:
                case 3:
                    Resultsprite_Frame.spriteName = "character_frame";
                    break;

                case 4:
                    Resultsprite_Frame.spriteName = "character_frame_c";
                    break;

                case 5:
                    Resultsprite_Frame.spriteName = "character_frame_s";
                    break;

                case 6:
                    Resultsprite_Frame.spriteName = "character_frame_g";
                    break;

                case 7:
                    Resultsprite_Frame.spriteName = "character_frame_p";
                    break;
            }
            
		}
    }

	//! 재료 캐릭터 슬롯을 비우고 콤보 초기화
	public void OnClick_MaterialSlot()
    {
		// 선택한 재료 캐릭터 슬롯을 다시 되돌린다.
		if(m_MaterialHeroInfo != null)
		{
			// Inventory selections are cleared only when a material was set, before the reference
			// is dropped.
			PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllSelectHeroList(false);
			PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList(false);
		}

    	// Both slots are redrawn after clearing, so the material slot shows its empty placeholder
    	// and the result preview is rebuilt from the target alone.
    	m_MaterialHeroInfo = null;
		m_ResultHeroInfo = null;

        UpdateMaterialHeroInfo();
		UpdateResultHeroInfo();
    }
    
    //! 재료 캐릭터 슬롯을 비우고 콤보 초기화(서버에는 요청 X)
    public void Remove_MaterialSlot()
    {               
        // Same clearing and redraw as OnClick_MaterialSlot, but the material inventory panel is
        // left untouched.
        m_MaterialHeroInfo = null;
        m_ResultHeroInfo = null;

        UpdateMaterialHeroInfo();
        UpdateResultHeroInfo();
    }
    
    public void Reset_Evolution()
    {
        if (m_MaterialHeroInfo != null)
        {
	    	// Drops the material hero from the player's local hero list by char_no before the
	    	// references are cleared.
	    	Player_Info.instance.RemoveHeroList(m_MaterialHeroInfo.char_no);
        }
        
        // m_NewHeroInfo, currentPhase and isRandomEvolution are not touched here, so
        // OnEvolution_RETRY can still use the hero from the last run.
        m_TargetHeroInfo    = null;
        m_MaterialHeroInfo  = null;
        m_ResultHeroInfo    = null;
    }
    

    public void OnClick_Evolution()
    {
    	//! 버튼 두번 누르기 방지
		if(!UITouchBlocker.TryLock(0.4f))
			return;

		// The gold check uses the target's class, while the label price used the material's class.
		// Both the target and the material must be non-null from here on.
		int Price = GetEvolutionPrice(m_TargetHeroInfo.Class);
		// 기본진화, 재화부족
		if(Player_Info.instance.Gold < Price)
		{
            // When gold is short, the gold price is converted to a gem price and a gem-payment
            // offer is shown; accepting it continues in OnEvolution_Gem.
            int gemPrice = ShopManager.instance.ClacGoldToGemCost(Price);
            PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(gemPrice
				, OnEvolution_Gem, null);
			return;
		}

		// 기본진화, 강화한 재료
        if(0 < m_MaterialHeroInfo.RuneCount() || 0 < m_MaterialHeroInfo.EquipItemCount())
        {
			// A material holding runes or equipment needs a yes/no confirmation; Yes continues in
			// OnEvolution and pays with gold.
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.RuneMaterialHero"), OnEvolution, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
		{
			// 기본진화, 기본재화, 재료특이사항 없음
			StartCoroutine( Coroutine_P_CHARACTER_EVOLUTION_CD(false));
		}
	}

	// 기본진화 , 젬으로 구입 , 강화한 재료
	void OnEvolution_Gem()
	{		
		// Recomputes the price instead of receiving it, so it always matches the current target's
		// class.
		int Price = GetEvolutionPrice(m_TargetHeroInfo.Class);
		int gemPrice = ShopManager.instance.ClacGoldToGemCost(Price);
		// 기본진화, 젬구입, 젬부족
		if((long)Player_Info.instance.Gem < gemPrice)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}

		// 기본진화, 젬구입, 재료특이사항
		else if(0 < m_MaterialHeroInfo.RuneCount() || 0 < m_MaterialHeroInfo.EquipItemCount())
        {
			// Same rune and equipment confirmation as the gold path, but Yes continues with gem
			// payment.
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.RuneMaterialHero"), OnEvolution_Gem_Next, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
		{
			// 기본진화, 젬구입, 재료특이사항 없음
			StartCoroutine( Coroutine_P_CHARACTER_EVOLUTION_CD(true));
		}
	}
	
	// 기본진화 , 젬 구입 , 강화한 재료 , 구입한 할 경우
	void OnEvolution_Gem_Next()
	{
		// Reached only after confirming a runed or equipped material on the gem path.
		StartCoroutine( Coroutine_P_CHARACTER_EVOLUTION_CD(true));
	}
	
	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	// 기본진화 , 강화한 재료가 포함되있을 경우
	void OnEvolution()
	{
		// Reached only after confirming a runed or equipped material on the gold path.
		StartCoroutine( Coroutine_P_CHARACTER_EVOLUTION_CD(false));
    }

    // 진화결과 이펙트(폭발+흰 화면, 폭발 + 진화결과 페이지 창)
    IEnumerator Coroutine_Evolution_Event()
    {
		// Touch stays blocked for the 1.5-second explosion and until the popup is chosen; the
		// white fade is started without waiting for it.
		Player_Info.instance.useTouch(false);

        AudioManager.instance.PlayOneShot(2, "soulstone_explosion", true);
		GameObject fx = Instantiate(UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;
		yield return new WaitForSeconds(1.5f);
		
		StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadein());

        // With "Evolution.Random.Open" at 1, random mode opens the select popup. It is flagged as
        // final once currentPhase exceeds 3: the first evolution plus three retries gives 4.
        // Outside random mode the plain result popup opens only when currentPhase is 1.
        if (ConsoleValue.Find("Evolution.Random.Open") == 1)
        {
            if (isRandomEvolution)
            {
                if (currentPhase > 3)
                {
                    PanelRoot.Show<UIPanel_Evolution_Result_Select_Popup>().NoMoreRandomEvolution = true;
                }
                else
                {
                    PanelRoot.Show<UIPanel_Evolution_Result_Select_Popup>().NoMoreRandomEvolution = false;
                }
                
                PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().heroInfo = m_NewHeroInfo;
                PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().UpdateSelectHeroList();
            }
            else if (currentPhase == 1)
            {
                PanelRoot.Show<UIPanel_Evolution_Result_Popup>().NoMoreRandomEvolution = false;
                PanelRoot.Get<UIPanel_Evolution_Result_Popup>().heroInfo = m_NewHeroInfo;
            }
        }

        else
        {
            PanelRoot.Show<UIPanel_Evolution_Result_Popup>().NoMoreRandomEvolution = false;
            PanelRoot.Get<UIPanel_Evolution_Result_Popup>().heroInfo = m_NewHeroInfo;

        }

        // Clears the target, material and result only after the popup has received m_NewHeroInfo.
        Reset_Evolution();
		Player_Info.instance.useTouch(true);
        
    }

    public IEnumerator Coroutine_P_CHARACTER_EVOLUTION_CD(bool i_useGem)
    {
        Player_Info.instance.useTouch(false);

        var webFacade = new WebServiceFacade<Game>();
        // Currency type 0 pays in gold and 1 pays in gems.
        byte currencyType = 0;
        if (i_useGem)
        {
            currencyType = 1;
        }
        // Captured before the request, so the random prices of later phases use this starting
        // class.
        start_evolution_class = m_TargetHeroInfo.Class;

        // The server receives two entries: index 0 is the target and index 1 is the material.
        evolution_character_info[] src_char_list = new evolution_character_info[2];
        src_char_list[0] = new evolution_character_info();
        src_char_list[0].char_index = (int)m_TargetHeroInfo.index;
        src_char_list[0].char_no = m_TargetHeroInfo.char_no;
		src_char_list[0].char_level_s = m_TargetHeroInfo.lv;
		src_char_list[0].char_enchant_level_s = m_TargetHeroInfo.enchant_lv;
        src_char_list[1] = new evolution_character_info();
        src_char_list[1].char_index = (int)m_MaterialHeroInfo.index;
        src_char_list[1].char_no = m_MaterialHeroInfo.char_no;
		src_char_list[1].char_level_s = m_MaterialHeroInfo.lv;
		src_char_list[1].char_enchant_level_s = m_MaterialHeroInfo.enchant_lv;
		webFacade.Service.EShdValue = CryptoFacade._header;
		var call = CryptoFacade.EncryptCallServiceEx<o_character_evolution_cd, i_character_evolution_cd, Game>(webFacade
                                                 , webFacade.Service.P_CHARACTER_EVOLUTION_CD
                                                 , webFacade.Service.BeginSP_CALL_RAW_GAME
                                                 , webFacade.Service.EndSP_CALL_RAW_GAME
                                                 , new i_character_evolution_cd
                                                 {
                                                 	 i_user_no = Player_Info.instance.User_no,
                                                     currency_type = currencyType,
                                                     i_char_list = src_char_list
                                                 }
                                                 );
        yield return call.coroutine;

        var output = call.Value;
        // A nonzero result re-enables touch, hands the error to RootScript and stops; no hero or
        // phase state is changed apart from start_evolution_class.
        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        // Gem and gold are overwritten with the server's totals rather than decremented locally.
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        Player_Info.instance.Gold = output.o_current_money;

        // The new hero starts at level 1 with the server-assigned char_no and index and keeps the
        // target's ultimate data.
        CreateHeroDesc desc = new CreateHeroDesc();
        desc.Clear();
        desc.char_no = output.o_char_no;
        desc.char_index = output.o_char_index;
        desc.char_level = 1;
        desc.ultimate_dataField = m_TargetHeroInfo.ultimate_dataField;

        //랜덤진화
        if (ConsoleValue.Find("Evolution.Random.Open") == 1 && !m_TargetHeroInfo.IsCan7ClassEvolution)
        {
            HeroInfo newHeroInfo = Player_Info.instance.CreateHero(desc);
            if(newHeroInfo != null)
                m_EvolutionNewHeroList.Add(newHeroInfo);

            m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
            m_NewHeroInfo.new_hero = true;
            m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
            m_NewHeroInfo.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
            CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Evolution, m_NewHeroInfo);
        }
        //기본진화
        else
        {
            m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
            m_NewHeroInfo.new_hero = true;
            m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
            m_NewHeroInfo.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

            if (m_NewHeroInfo != null)
            {
                int[] heroIndex = new int[1];
                heroIndex[0] = output.o_char_index;
                // Waits for the illustration of the new index to update before sending the CRM
                // event.
                yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
                CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Evolution, m_NewHeroInfo);
            }
        }

        // The phase is raised before the effect, so Coroutine_Evolution_Event sees 1 after the
        // first evolution.
        currentPhase++;
        yield return StartCoroutine(Coroutine_Evolution_Event());
        Player_Info.instance.useTouch(true);
    }

    public void OnEvolution_RETRY(HeroInfo i_newHeroInfo, bool isGem = false)
    {
        // The argument is only checked for null; the next target is m_NewHeroInfo from the
        // previous run, assigned directly without setting its targeted flag.
        if (i_newHeroInfo == null)
            return;

        isRandomEvolution = true;
        m_TargetHeroInfo = m_NewHeroInfo;
        // With isRandomEvolution already true, these calls draw the random layout: material hidden
        // and a class-only result preview.
        UpdateTargetHeroInfo();
        UpdateMaterialHeroInfo();

        // Gem payment uses the default consume type 0, and the ticket path passes 1.
        if (isGem)
            StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_RETRY_U());
        else
        {
            byte type = 1; // 티켓
            StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_RETRY_U(type));
        }
    }

    /// <summary>
    /// The request carries only the target's index, number and consume type; no material is sent.
    /// On a nonzero result, touch is re-enabled and the method stops with no state changed.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_EVOLUTION_RETRY_U(byte i_consumeType = 0)
    {
        Player_Info.instance.useTouch(false);

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var call = CryptoFacade.EncryptCallServiceEx<o_character_evolution_retry_u, i_character_evolution_retry_u, Game>(webFacade
                                                 , webFacade.Service.P_CHARACTER_EVOLUTION_RETRY_U
                                                 , webFacade.Service.BeginSP_CALL_RAW_GAME
                                                 , webFacade.Service.EndSP_CALL_RAW_GAME
                                                 , new i_character_evolution_retry_u
                                                 {
                                                     i_user_no = Player_Info.instance.User_no,
                                                     i_char_index = (int)m_TargetHeroInfo.index,
                                                     i_char_no = m_TargetHeroInfo.char_no,
                                                     i_consume_type = i_consumeType
                                                 }
                                                 );
        yield return call.coroutine;

        var output = call.Value;
        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        // Both gem and random ticket counts come from the server's totals.
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        Player_Info.instance.RandomEvolutionTicket = (uint)output.o_cur_rand_evolution_ticket;

        // Unlike the first evolution, no ultimate data is copied into this descriptor.
        CreateHeroDesc desc = new CreateHeroDesc();
        desc.Clear();
        desc.char_no = output.o_char_no;
        desc.char_index = output.o_char_index;
        desc.char_level = 1;

        if (ConsoleValue.Find("Evolution.Random.Open") == 1)
        {
            HeroInfo newHeroInfo = Player_Info.instance.CreateHero(desc);
            if(newHeroInfo != null)
                m_EvolutionNewHeroList.Add(newHeroInfo);
        }

        m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
        m_NewHeroInfo.new_hero = true;
        m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
        m_NewHeroInfo.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

        if (m_NewHeroInfo != null)
        {
            int[] heroIndex = new int[1];
            heroIndex[0] = output.o_char_index;
            yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
        }
        // Each successful retry raises the phase by one, which feeds both the next random price
        // and the final-retry flag in Coroutine_Evolution_Event.
        currentPhase++;
        yield return StartCoroutine(Coroutine_Evolution_Event());
        Player_Info.instance.useTouch(true);
    }
	// #endregion
}
