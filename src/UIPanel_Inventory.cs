/*
 * Drives the hero inventory panel by copying the player's heroes into m_HeroInfoList, then
 * filtering, pruning and sorting that list and handing it to a draggable list that draws rows
 * through the UpdateItem callback. The panel has a normal mode and three action modes (sell, soul
 * extraction and crush), chosen by three bool flags. Entering a mode sets its flag and rebuilds
 * the list, and Update redraws the counters every frame for the first flag it finds set. Heroes
 * picked in a mode go into a dictionary keyed by char_no, and the matching IsXListFull check
 * reports full at 10. Confirming a mode runs warning and confirm popups and then a server
 * coroutine; on success the heroes are removed from Player_Info, the mode ends and
 * Coroutine_ReFreshHeroList rebuilds the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

//! UIPanel_Inventory
[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Inventory", "Anchor_Center")]
public class UIPanel_Inventory : MonoBehaviour
{
	// Buttons
	public GameObject Buttons;

	// Sell
	public GameObject Sell;
	/// <summary>
	/// Update and UpdateHeroInventory test sellMode, extractionMode and heroCrushMode in that
	/// order, so when more than one is set only the first one found decides what the panel shows.
	/// </summary>
	private bool sellMode;
	public bool SellMode { get { return sellMode; } }

	// SE
	public GameObject SoulExtraction;
	private bool extractionMode;
	public bool ExtractionMode { get { return extractionMode; } }

	// HeroCrush
	public GameObject HeroCrush;
	private bool heroCrushMode;
	public bool HeroCrushMode { get { return heroCrushMode; } }

	//드래그패널
	public	GameObject DragPanel;

	// panel 갯수
	public	UIGrid Grid;
	
	/// <summary>
	/// In an action mode this shows how many candidate heroes are listed. In normal mode with no
	/// filter it shows owned heroes over slots. Update rewrites it every frame.
	/// </summary>
	public UILabel Own_Value;

	/// <summary>
	/// The sell label combines the summed price with the pick count out of 10, for example "1,700
	/// (2/10)" for two heroes worth 500 and 1200.
	/// </summary>
	public  UILabel Label_SellCount;
	public  UILabel Label_ExtractionCount;
	public  UILabel Label_CrushStampCount;

	// HeroCrush
	public  UILabel Label_HeroCrushCount;
	public  UILabel Label_HeroCrushStampCount;
	
	// 정렬 관련
	public UIPanel_InvenSort panel_InvenSort;

	// 보여지는 영웅 정보
	private HeroInfo selectedHero;
	public HeroInfo SelectedHero { get { return selectedHero; } }

	// 메인 영웅 리스트
	private List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();
	
	// 영웅을 판매할 리스트
	private Dictionary<long, HeroInfo> m_HeroSellList = new Dictionary<long, HeroInfo>();

	// 영웅을 추출할 리스트
	private Dictionary<long, HeroInfo> m_HeroExtractionList = new Dictionary<long, HeroInfo>();
	
	// 영웅을 강림시킬 리스트
	private Dictionary<long, HeroInfo> m_HeroCrushList = new Dictionary<long, HeroInfo>();

	/// <summary>
	/// Returns true when the list is null, as it is after OnDestroy, or when it has no entries.
	/// Empty-slot placeholders and the buy-slot entry count as entries here.
	/// </summary>
	public bool IsHeroListEmpty
	{
		get
		{
			if (null == m_HeroInfoList) {
				return true;
			}

			return (m_HeroInfoList.Count == 0);
		}
	}



	/// <summary>
	/// 필터 종류
	/// </summary>
	public enum eFilterType
	{
		eNone,

		eLessThanLevel3,		/// <! 3성 이하.
	}

	/// <summary>
	/// 필터 타입. 변경되면 영웅 리스트를 갱신한다.
	/// </summary>
	private eFilterType currentFilterType;
	/// <summary>
	/// Assigning the current value does nothing. Any other value is stored first and then rebuilds
	/// the list, because Coroutine_Filter reads this property during the rebuild.
	/// </summary>
	public eFilterType CurrentFilterType
	{
		get
		{
			return currentFilterType;
		}
		set
		{
			if (currentFilterType == value)
				return;
			
			currentFilterType = value;

			ReFreshHeroList();
		}
	}

public class HeroListFilter{
	/// <summary>
	/// Keeps a hero when its record's ClassMax, cast to int, is 3 or less: ClassMax 3 is kept and 4
	/// is dropped. Coroutine_Filter passes this to List.FindAll.
	/// </summary>
	public static bool LessThan3ClassMax(HeroInfo heroinfo) {
		return (int)heroinfo.recordHeroInfo.ClassMax <= 3;
	}
}

	void			Awake() {

		// Registers this instance with PanelRoot, the same registry this class queries with
		// PanelRoot.Get and Contains to reach other panels.
		PanelRoot.Register<UIPanel_Inventory>(this, null);

		sellMode = false;
	}

	void			Update() {
		// Counters are rebuilt every frame from the live dictionaries, so adding or removing a
		// pick needs no explicit label refresh.
		if (sellMode) {
			Own_Value.text = m_HeroInfoList.Count.ToString();
			// The "#,0" format inserts group separators and drops decimals, so 12500 prints as
			// 12,500 under a culture that groups with commas.
			string sellString = string.Format("{0:#,0}", GetSellPrice());
			Label_SellCount.text = sellString + " (" + m_HeroSellList.Count.ToString() + "/" + 10 + ")";
		}
		else if (extractionMode) {
			Own_Value.text = m_HeroInfoList.Count.ToString();
			Label_ExtractionCount.text = m_HeroExtractionList.Count.ToString() + "/" + 10;
		}

// HeroCrush
		else if (heroCrushMode) {
			Own_Value.text = m_HeroInfoList.Count.ToString();
			Label_HeroCrushCount.text = m_HeroCrushList.Count.ToString() + "/" + 10;
			Label_HeroCrushStampCount.text = "x" + Player_Info.instance.CrushStamp.ToString();
		}

		else {
			// With no filter the text is owned/slots, for example "27/30", read from Player_Info.
			// With a filter the list holds no placeholders, so its count is the number of heroes
			// that passed the filter.
			if(currentFilterType == UIPanel_Inventory.eFilterType.eNone)
				Own_Value.text = Player_Info.instance.HeroList.Count.ToString() + "/" + Player_Info.instance.HeroSlotCount.ToString();
			else
				Own_Value.text = m_HeroInfoList.Count.ToString();
			
			Label_CrushStampCount.text = "x" + Player_Info.instance.CrushStamp.ToString();
		}
	}

	//! 삭제 시점
	void			OnDestroy() {
		// Releases every inspector reference and all working lists when the panel is destroyed, so
		// the panel no longer holds them.
		Buttons					= null;
		
		Sell					= null;
		
		SoulExtraction			= null;
		
		HeroCrush				= null;
		
		// 리스트패널
		DragPanel				= null;
		
		// 패널 갯수
		Grid					= null;
		
		// 가지고 있는 숫자
		Own_Value				= null;
		
		// 판매하려는 영웅 숫자
		Label_SellCount			= null;

		// 추출 하려는 영웅 숫자
		Label_ExtractionCount	= null;

		// 강림할때 소비하는 강림부적 숫자
		Label_CrushStampCount	= null;

		// HeroCrush
		Label_HeroCrushCount	= null;

		// HeroCrush
		Label_HeroCrushStampCount = null;

		// panel_InvenSort
		panel_InvenSort			= null;
		
		m_HeroInfoList			= null;
		
		m_HeroSellList			= null;
		
		m_HeroExtractionList	= null;

		m_HeroCrushList			= null;
		
		selectedHero			= null;
	}

	/// <summary>
	/// 영웅리스트 갱신 코루틴
	/// </summary>
	private IEnumerator Coroutine_ReFreshHeroList() {
		// Touch input is disabled and the loading panel is shown for the whole rebuild. Both are
		// restored only at the end of this coroutine.
		Player_Info.instance.useTouch(false);

		PanelRoot.Show<UIPanel_SyncLoading>();

		m_HeroInfoList.Clear();
		// The list is rebuilt from the player's current HeroList values each time, so filtering,
		// pruning and the placeholders added below change only this list and never
		// Player_Info.HeroList.
		m_HeroInfoList = new List<HeroInfo>(Player_Info.instance.HeroList.Values);
		
		yield return StartCoroutine(Coroutine_Filter());

		// 선택된 파티는 리스트에서 일단 제외.

		if(this == null || sellMode || extractionMode || heroCrushMode) {
			for(int i = 0; i < m_HeroInfoList.Count; ) {
				if(m_HeroInfoList[i].used) {
					m_HeroInfoList.RemoveAt(i);
					continue;
				}

				// 잠금 중이면 패스!!
				if(m_HeroInfoList[i].IsCharDeleteLock) {
					m_HeroInfoList.RemoveAt(i);
					continue;
				}

				++i;
			}
		}

		// Sorting happens before placeholders are appended, so empty slots and the buy-slot entry
		// always end up after every real hero.
		yield return StartCoroutine(Coroutine_Sort());
		
		ClearAllTargetedHeroList();
		
		// 죽과 추출 모드 아니면 뭐 필요한 정보만들 등록하자
		if (!extractionMode && !sellMode && !heroCrushMode && currentFilterType == eFilterType.eNone) {
			HeroInfo heroInfo = null;
			// In normal unfiltered mode, each unused slot becomes an empty placeholder. For
			// example, 30 slots and 27 heroes give 3 placeholders. A negative difference makes the
			// loop add none.
			var emptyCount = Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
			for (int i = 0; i < emptyCount; i++) {
				heroInfo = new HeroInfo();
				heroInfo.Clear();
				heroInfo.empty = true;
				m_HeroInfoList.Add(heroInfo);
			}
			// The buy-slot entry is appended last, and only while the slot count is below
			// HeroSlotCount_Max. It is marked not empty so UpdateItem can tell it apart from
			// placeholders.
			if (Player_Info.instance.HeroSlotCount != Player_Info.instance.HeroSlotCount_Max) {
				heroInfo = new HeroInfo();
				heroInfo.Clear();
				heroInfo.empty = false;
				heroInfo.isBuySlotBtn = true;
				m_HeroInfoList.Add(heroInfo);
			}
		}
		
		// 최신 영웅 정보 그림
		UpdateHeroInventory();
		
		// Old list items are removed before the draggable panel is initialised with the new count.
		// The draggable panel then requests each row from UpdateItem.
		yield return StartCoroutine(Coroutine_DeleteAllHeroList());

		// 리스트 패널에 갯수 등록
		yield return StartCoroutine(Coroutine_AddHeroList());
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch(true);
	}

	private IEnumerator Coroutine_Sort()
	{
		switch( panel_InvenSort.CurrentSortType)
		{
			
		case UIPanel_InvenSort.eSortType.eDefault :		//기본
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_Default defaultcomparer = new HeroInfoComparer_Default();
				m_HeroInfoList.Sort(defaultcomparer);
			}
			else
			{
				HeroInfoComparer_Default_Upper defaultcomparer = new HeroInfoComparer_Default_Upper();
				m_HeroInfoList.Sort(defaultcomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eAttack :		//공격
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_Attack attackcomparer = new HeroInfoComparer_Attack();
				m_HeroInfoList.Sort(attackcomparer);
			}
			else
			{
				HeroInfoComparer_Attack_Upper attackcomparer = new HeroInfoComparer_Attack_Upper();
				m_HeroInfoList.Sort(attackcomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eDefense :		//방어
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_Defense defensecomparer = new HeroInfoComparer_Defense();
				m_HeroInfoList.Sort(defensecomparer);
			}
			else
			{
				HeroInfoComparer_Defense_Upper defensecomparer = new HeroInfoComparer_Defense_Upper();
				m_HeroInfoList.Sort(defensecomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eHp :			//체력
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_HpMax hpmaxcomparer = new HeroInfoComparer_HpMax();
				m_HeroInfoList.Sort(hpmaxcomparer);
			}
			else
			{
				HeroInfoComparer_HpMax_Upper hpmaxcomparer = new HeroInfoComparer_HpMax_Upper();
				m_HeroInfoList.Sort(hpmaxcomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eMagicAttack :	//마법공격
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_MagicAttack magiattackcomparer = new HeroInfoComparer_MagicAttack();
				m_HeroInfoList.Sort(magiattackcomparer);
			}
			else
			{
				HeroInfoComparer_MagicAttack_Upper magiattackcomparer = new HeroInfoComparer_MagicAttack_Upper();
				m_HeroInfoList.Sort(magiattackcomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eMagicDefense :	//마법방어
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_MagicDefense magicdefensecomparer = new HeroInfoComparer_MagicDefense();
				m_HeroInfoList.Sort(magicdefensecomparer);
			}
			else
			{
				HeroInfoComparer_MagicDefense_Upper magicdefensecomparer = new HeroInfoComparer_MagicDefense_Upper();
				m_HeroInfoList.Sort(magicdefensecomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eClass :		//클래스
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_Class classcomparer = new HeroInfoComparer_Class();
				m_HeroInfoList.Sort(classcomparer);
			}
			else
			{
				HeroInfoComparer_Class_Upper classcomparer = new HeroInfoComparer_Class_Upper();
				m_HeroInfoList.Sort(classcomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eLv :			//레벨
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_Lv lvcomparer = new HeroInfoComparer_Lv();
				m_HeroInfoList.Sort(lvcomparer);
			}
			else
			{
				HeroInfoComparer_Lv_Upper lvcomparer = new HeroInfoComparer_Lv_Upper();
				m_HeroInfoList.Sort(lvcomparer);
			}
			break;
		case UIPanel_InvenSort.eSortType.eStrengthen :	//강화
			if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
			{
				HeroInfoComparer_EnchantLv enchantlvcomparer = new HeroInfoComparer_EnchantLv();
				m_HeroInfoList.Sort(enchantlvcomparer);
			}
			else
			{
				HeroInfoComparer_EnchantLv_Upper enchantlvcomparer = new HeroInfoComparer_EnchantLv_Upper();
				m_HeroInfoList.Sort(enchantlvcomparer);
			}
			break;
		}

		yield break;
	}

	/// <summary>
	/// 필터 처리. 대상은 m_HeroInfoList.
	/// </summary>
	private IEnumerator Coroutine_Filter() {
		switch(CurrentFilterType) {
		case eFilterType.eLessThanLevel3:
			m_HeroInfoList = m_HeroInfoList.FindAll(HeroListFilter.LessThan3ClassMax);
			break;
		}

		yield break;
	}

	/// <summary>
	/// Callback from UIDraggablePanel2 that binds list entry index to a reused row. A row is
	/// redrawn when it has no hero yet, when its char_no differs from the entry's, when the entry
	/// is the buy-slot button, or when its empty flag differs. Otherwise the row is left as it is.
	/// </summary>
	void UpdateItem(UIListItem item, int index) {
		UIItem heroItem = item.Target.GetComponent<UIItem>();

		// The draggable panel can ask for more rows than there are entries; those rows are left
		// untouched.
		if( index >= m_HeroInfoList.Count ) {
			return;
		}

		if( null != heroItem ) {
			if( heroItem.heroInfo != null ) {
				// heroInfo 가 변경 된 경우
				if( heroItem.heroInfo.char_no != m_HeroInfoList[index].char_no ) {
					heroItem.heroInfo = m_HeroInfoList[index];
					heroItem.UpdateInfo();
				}
				else {
					if( m_HeroInfoList[index].isBuySlotBtn ) {
						heroItem.heroInfo = m_HeroInfoList[index];
						heroItem.UpdateInfo();
					}
					else {
						if( heroItem.heroInfo.empty != m_HeroInfoList[index].empty ) {
							heroItem.heroInfo = m_HeroInfoList[index];
							heroItem.UpdateInfo();
						}
					}
				}
			}
			else {
				heroItem.heroInfo = m_HeroInfoList[index];
				heroItem.UpdateInfo();
			}
		}
	}

	/// <summary>
	/// 영웅 리스트 갱신
	/// </summary>
	private IEnumerator Coroutine_AddHeroList() {
		
		// Initialises the draggable list with the entry count and the UpdateItem callback, then
		// lays out the grid and scrolls back to the start.
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool isStatic = panel.widgetsAreStatic;
		
		// The parent UIPanel's static-widget flag is turned off during init so that new and moved
		// rows get updated. Its previous value is restored at the end.
		panel.widgetsAreStatic = false;
		
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
		
		// Coroutine_Init can return before the rows are ready, so this polls InitComplete once per
		// end of frame before the layout is touched.
		while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
			
		}
		
		Grid.gameObject.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();
		// Restores the saved flag only after Refresh, so the final layout is built while widgets
		// may still change.
		panel.widgetsAreStatic = isStatic;
	}

	private IEnumerator Coroutine_DeleteAllHeroList() {
		UIDraggablePanel2 panel = DragPanel.GetComponent<UIDraggablePanel2>();
		panel.RemoveAll();
		
		yield break;
		
	}
	/// <summary>
	/// 영웅 뺐을때 인터페이스 갱신
	/// </summary>
	public void RemovedHero(HeroInfo removedHero) {
		// 리스트 갱신
		StartCoroutine(Coroutine_ReFreshHeroList());
	}

	/// <summary>
	/// 영웅 갱신
	/// </summary>
	public void ReFreshHeroList() {
		// 리스트 갱신
		StartCoroutine(Coroutine_ReFreshHeroList());
	}
	
	/// <summary>
	/// 미리 생성된 UIImgItem을 Index로 갱신하고 i_char_no가 같으면 바로 열어준다
	/// </summary>
	public void UpdateHeroItem(long i_char_no)
	{
		// Redraws the first active grid row whose hero has char_no i_char_no and then stops. Rows
		// that are missing, inactive or without a UIItem are skipped. An empty grid returns at
		// once.
		int maxChild = Grid.transform.childCount;
		
		if(0 >= maxChild) {
			return;
		}
		
		for(int childIndex = 0; childIndex < maxChild; ++childIndex) {
			Transform child = Grid.transform.GetChild(childIndex);
			
			if(child == null) {
				continue;
			}
			
			GameObject childGO = child.gameObject;
			
			if(childGO == null) {
				continue;
			}
			
			if(!childGO.activeSelf) {
				continue;
			}
			
			UIItem item = childGO.GetComponent<UIItem>();
			
			if(null != item && item.heroInfo.char_no == i_char_no) {
				item.UpdateInfo();
				
				break;
			}
		}
	}
	
	/// <summary>
	/// 클릭 이펙트 삭제
	/// </summary>
	public void ClearAllChoicedHeroList() {
		// 우선 선택된 영웅 삭제
		foreach(HeroInfo heroInfo in m_HeroInfoList) {
			// Only the first choiced hero found is reset, because the loop stops at it. Then every
			// active row re-reads its choiced state.
			if(heroInfo.choiced) {
				heroInfo.choiced	= false;
				
				break;
			}
		}
		
		// 리스트 갱신
		int maxChild = Grid.transform.childCount;
		
		if(0 >= maxChild) {
			return;
		}
		
		for(int childIndex = 0; childIndex < maxChild; ++childIndex) {
			Transform child = Grid.transform.GetChild(childIndex);
			
			if(child == null) {
				continue;
			}
			
			GameObject childGO = child.gameObject;
			
			if(childGO == null) {
				continue;
			}
			
			if(!childGO.activeSelf) {
				continue;
			}
			
			UIItem item = childGO.GetComponent<UIItem>();
			
			if(null != item) {
				item.Update_Item_ChoicedCheck();
			}
		}
	}
	
	/// <summary>
	/// Item_HeroInfo에서 타겟이 된 정보 갱신 삭제
	/// </summary>
	public void ClearAllTargetedHeroList() {
		// 타겟이 된 영웅 삭제
		foreach(HeroInfo heroInfo in m_HeroInfoList) {
			// Only the first targeted hero found is reset, because the loop stops at it.
			// Coroutine_ReFreshHeroList calls this after sorting.
			if(heroInfo.targeted) {
				heroInfo.targeted	= false;
				
				break;
			}
		}
	}

	/// <summary>
	/// Asks every active grid row that has a UIItem to refresh its state display. Inactive rows are
	/// skipped, and an empty grid returns at once.
	/// </summary>
	public	void	UpdateStateHeroList() {
		int maxChild = Grid.transform.childCount;
		
		if(0 >= maxChild)
			return;
		
		for(int childIndex = 0; childIndex < maxChild; ++childIndex) {
			Transform child = Grid.transform.GetChild(childIndex);
			
			if(child == null) {
				continue;
			}
			
			GameObject childGO = child.gameObject;
			
			if(childGO == null) {
				continue;
			}
			
			if(!childGO.activeSelf) {
				continue;
			}
			
			UIItem item = childGO.GetComponent<UIItem>();
			
			if(null != item) {
				item.Update_Item_State();
			}
		}
	}
	
	/// <summary>
	/// 영웅 인벤토리 갱신
	/// </summary>
	public void UpdateHeroInventory() {
		// Shows the button group that matches the current mode and resets the choiced and owned
		// flags on every list entry. In an action mode the count shown is the candidate list size.
		if( sellMode ) {
			foreach( HeroInfo heroInfo in m_HeroInfoList ) {
				heroInfo.choiced	= false;
				heroInfo.owned		= false;
			}
			
			Buttons.SetActive(false);
			Sell.SetActive(true);
			SoulExtraction.SetActive(false);
			HeroCrush.SetActive(false);
			Own_Value.text = m_HeroInfoList.Count.ToString();
		}
		else if( extractionMode ) {
			foreach( HeroInfo heroInfo in m_HeroInfoList ) {
				heroInfo.choiced	= false;
				heroInfo.owned		= false;
			}
			
			Buttons.SetActive(false);
			Sell.SetActive(false);
			HeroCrush.SetActive(false);
			SoulExtraction.SetActive(true);
			Own_Value.text = m_HeroInfoList.Count.ToString();
		}
		// HeroCrush
		else if (heroCrushMode) {
			foreach (HeroInfo heroInfo in m_HeroInfoList) {
				heroInfo.choiced = false;
				heroInfo.owned = false;
			}
			Buttons.SetActive(false);
			Sell.SetActive(false);
			SoulExtraction.SetActive(false);
			HeroCrush.SetActive(true);
			Own_Value.text = m_HeroInfoList.Count.ToString();
		}

		else {
			// Normal mode also clears selected and empties all three pick lists, so no pick
			// carries over into the next mode.
			foreach( HeroInfo heroInfo in m_HeroInfoList ) {
				heroInfo.selected	= false;
				heroInfo.choiced	= false;
				heroInfo.owned		= false;
			}

			Buttons.SetActive(true);
			Sell.SetActive(false);
			SoulExtraction.SetActive(false);
			HeroCrush.SetActive(false);

			m_HeroSellList.Clear();
			m_HeroExtractionList.Clear();
			m_HeroCrushList.Clear();

			Own_Value.text = Player_Info.instance.HeroList.Count.ToString() + "/" + Player_Info.instance.HeroSlotCount.ToString();
		}
	}

	/// <summary>
	/// 돌아가기
	/// </summary>
	private void OnClick_Button_Close_Inventory() {
		// Every click handler in this panel starts with this guard. When TryLock fails the click
		// is ignored.
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		// 몬스터 파티가 비어있는데 뒤로 가면 부드럽게 튕겨야 할지 체크한다.
		bool bSuccessCheck = PanelRoot.Get<UIPanel_TeamSetting>().HasMonsterPartyLeader();
		// Stops without a message when the team-setting panel's monster-party check fails.
		if(false == bSuccessCheck) {
			return;
		}

		// 영웅 정보 팝업이 열려 있으면 닫는다.
		if(true == PanelRoot.Contains<UIPanel_HeroInfo_Popup>()) {
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().OnClick_Button_Close();
		}

		// 리더가 없으면 패스
		if(false == Player_Info.instance.HasCurrentPartyLeader()) {
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader", null);
			return;
		}

		// 모드파티인 경우 리더가 없으면 패스
		if(true == PanelRoot.Get<UIPanel_TeamSetting>().CheckModeParty() && false == Player_Info.instance.HasCurrentModePartyLeader()) {
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader", null);
			
			return;
		}

		// 모드 파티에 대장 빠지면 게임 못하므로 나갈 때 메시지 띄워준다.
		if(true == CheckCurrentPartyGroupIsModeParty()) {
			// Reached whenever the current group is a mode group, so the close ends here with the
			// message. OnCloseTeamSetting below runs only for other groups.
			string msg = LocaleString.Find("Lobby.TeamSetting.ModePartyNoCeo");

			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
			
			return;
		}


		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseTeamSetting();
	}

	// 모드 파티인지 확인 하는 함수
	bool CheckCurrentPartyGroupIsModeParty()
	{
		// True for exactly seven party groups: Arena, Guild, InfiniteWave, Tower, Guild1, Guild2
		// and ArenaNet. Any other group returns false.
		if((Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Arena)
		   || (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Guild)
		   || (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_InfiniteWave)
		   || (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Tower)
		   || (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Guild1)
		   || (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Guild2)
		   || (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_ArenaNet))
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// 영웅 정렬
	/// </summary>
	public void ReFreshHeroList_Sort() {
		// 우선 선택된 영웅 삭제
		ClearAllChoicedHeroList();
		
		// 리스트 갱신
		StartCoroutine(Coroutine_ReFreshHeroList());
	}
	
	// 보내기 시작
	private void OnClick_Select_Sell() {
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		UIEventReceiver_SelectCharState.eState state = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState;
		// Entering sell mode is refused while the team-setting screen is in its select mode. The
		// other two mode buttons use the same check.
		if(state == UIEventReceiver_SelectCharState.eState.eState_TeamSetting && PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode) {
			return;
		}
		
		Buttons.SetActive(false);
		Sell.SetActive(true);
		
		// The flag must be set before the rebuild, because Coroutine_ReFreshHeroList prunes used
		// and locked heroes only while a mode flag is on.
		sellMode = true;
		
		
		// 리스트 갱신
		ReFreshHeroList();
	}
	
	// 영웅을 팔지 물어보는 창 띄우기
	private void OnClick_Sell_OK() {
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		// With no picks, the handler shows a prompt and stops before any warning.
		if( m_HeroSellList.Count == 0 ) {
			// 판매할 영웅을 선택 해 주십시오.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.SelectSellHero"), null);
			return;
		}
		
		// 슈퍼 레어 체크
		foreach(KeyValuePair<long, HeroInfo> heroInfo in m_HeroSellList) {
			// 룬이 장착되어 있으면 팔려고 하는 경우 경고
			if(0 < heroInfo.Value.RuneCount() || 0 < heroInfo.Value.EquipItemCount()) {
				// 장착하신 룬이 해체됩니다.
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Sell.RuneMaterialHero"), HeroSellOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				
				// The first picked hero that triggers a warning decides which popup appears, and
				// the loop ends there. The popup's Yes leads to HeroSellOK. Runes or equipment are
				// checked before class through the else-if, so a class-5 hero with a rune gets
				// only the rune warning.
				return;
			}
			
			// 4성 초과 영웅인 경우 경고
			else if(4 < heroInfo.Value.Class) {
				// Class above 4 warns, so class 5 warns and class 4 does not.
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Sell.3StarMaterialHero"), HeroSellOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				
				return;
			}
		}
		
		// Reached only when no picked hero has runes, equipment or class above 4.
		HeroSellOK();
	}
	
	// 리스트에서 취소
	private void OnClick_Sell_Cancel() {
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		// Resets the selection flags on the sell picks, empties all three pick lists and returns
		// to the normal button group before rebuilding.
		foreach(KeyValuePair<long, HeroInfo> heroInfo in m_HeroSellList) {
			heroInfo.Value.selected	= false;
			heroInfo.Value.choiced	= false;
			heroInfo.Value.owned	= false;
		}
		
		m_HeroSellList.Clear();
		m_HeroExtractionList.Clear();
		m_HeroCrushList.Clear();
		
		Buttons.SetActive(true);
		Sell.SetActive(false);
		
		sellMode = false;
		extractionMode = false;
		
		// 리스트 갱신
		ReFreshHeroList();
	}

	/// <summary>
	/// Sums SellPrice from the price table for each sell pick, using its record's SellPriceIndex. A
	/// missing record adds nothing. For example, two heroes priced 500 and 1200 give 1700, and no
	/// picks give 0.
	/// </summary>
	private int GetSellPrice() {
		int price = 0;
		foreach(KeyValuePair<long, HeroInfo> sellHero in m_HeroSellList) {
			
			Record_Hero_Price_Info record = (Record_Hero_Price_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Price_Info", sellHero.Value.recordHeroInfo.HeroDescInfo.SellPriceIndex);
			if(null != record) {
				price += (int)record.SellPrice;
			}
		}
		
		return price;
	}
	
	/// <summary>
	/// 판매하려는 리스트에 자리가 남아있는지 확인
	/// </summary>
	/// <returns><c>true</c>, if hero sell list full was ised, <c>false</c> otherwise.</returns>
	public bool IsSellHeroListFull() {
		// Reports full at 10 or more picks, the same limit Update shows as "/10".
		if(10 > m_HeroSellList.Count) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 판매하려는 리스트에 등록
	/// </summary>
	/// <returns><c>true</c>, if hero sell list was inserted, <c>false</c> otherwise.</returns>
	/// <param name="i_heroInfo">등록할 HeroInfo</param>
	public bool InsertHeroSellList(HeroInfo i_heroInfo) {
		if(null == i_heroInfo) {
			return false;
		}
		
		// Picks are keyed by char_no, so adding the same hero again returns false and changes
		// nothing. Insert does not check the limit of 10; IsSellHeroListFull is the separate
		// check.
		if(false == m_HeroSellList.ContainsKey(i_heroInfo.char_no)) {
			m_HeroSellList.Add(i_heroInfo.char_no, i_heroInfo);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// 판매하려는 리스트에서 삭제
	/// </summary>
	/// <returns><c>true</c>, if hero sell list was removed, <c>false</c> otherwise.</returns>
	/// <param name="i_heroInfo">삭제할 HeroInfo</param>
	public bool RemoveHeroSellList(HeroInfo i_heroInfo) {
		if(null == i_heroInfo) {
			return false;
		}
		
		// Returns false for null or for a hero that is not picked, and true only when a pick was
		// removed.
		if(m_HeroSellList.ContainsKey(i_heroInfo.char_no)) {
			m_HeroSellList.Remove(i_heroInfo.char_no);
			
			return true;
		}
		
		return false;
	}
	
	private void HeroSellOK() {
		// The final confirm shows the summed price formatted the same way as the Update label. Its
		// Yes leads to OnSell.
		int price = GetSellPrice();
		string pay = string.Format("{0:#,0}", price);
		
		string msg = string.Format(LocaleString.Find("Lobby.TeamSetting.SellHero"), pay);
		// 네트웍
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg, OnSell, null, string.Empty, string.Empty);
	}
	
	private void OnSell() {
		// 네트웍 추가
		StartCoroutine(Coroutine_P_CHARACTER_DELETE());
	}

	public IEnumerator Coroutine_P_CHARACTER_DELETE() {
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();

		// The service header is set on the facade before the encrypted call below.
		webFacade.Service.EShdValue = CryptoFacade._header;

		List<del_char_req> list_del_char = new List<del_char_req>();

		// The request has one element per sell pick, carrying char_no, index and class as grade.
		foreach(KeyValuePair<long, HeroInfo> item in m_HeroSellList) {
			list_del_char.Add(new del_char_req() { 
				char_no = item.Value.char_no
				, char_index = (int)item.Value.index
				, char_grade = (byte)item.Value.Class
			});
		}

		CoroutineExention.Coroutine<o_character_delete> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_delete, i_character_delete, Game>(
			webFacade
			, webFacade.Service.P_CHARACTER_DELETE
			, webFacade.Service.BeginSP_CALL_RAW_GAME	// Call Start
			, webFacade.Service.EndSP_CALL_RAW_GAME		// Call End
			, new i_character_delete() {
				i_user_no = Player_Info.instance.User_no
				, del_char = list_del_char.ToArray()
			}
		);
		
		yield return arEncrypt.coroutine;
		
		o_character_delete output = arEncrypt.Value;

		// On a non-zero result the error handler runs and the coroutine stops. In that case the
		// picks, sell mode and player gold are left unchanged.
		if(output.o_result != 0) {
			yield return RootScript.HandleLogicErrorWebService<o_character_delete>(output);

			yield break;
		}

		// The gold gained is the difference between the server's money and local gold before it is
		// overwritten. For example, 1000 gold before and 1600 returned gives 600.
		long changeGold = output.o_current_money - Player_Info.instance.Gold;

		Player_Info.instance.Gold = output.o_current_money;
		
		// The count is taken before the picks are cleared, so the quest update below still knows
		// how many heroes were sold.
		int iCount = m_HeroSellList.Count;

		foreach(KeyValuePair<long, HeroInfo> item in m_HeroSellList) {
			Player_Info.instance.RemoveHeroList(item.Value.char_no);
		}

		m_HeroSellList.Clear();
		
		sellMode = false;
		
		// 리스트 갱신
		yield return StartCoroutine(Coroutine_ReFreshHeroList());
		
		// 퀘스트
		// 퀘스트 영웅 갯수 판매
		int[] questArg = new int[]{iCount, 0};
		// Progress is reported with the sold count as the first argument, both to regular and
		// daily quests.
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.hero_sell, questArg);
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.hero_sell, questArg);
		
		// 퀘스트 재화 획득
		if( 0 < changeGold ) {
			// Only a positive gold change counts toward gold quests.
			QuestManager.instance.GetGold_QuestUpdate((int)changeGold);
		}
		
		// 플러쉬
		yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

		
		// 획득 골드 알림
		string msg = string.Format(LocaleString.Find("Lobby.Format.Received.Gold"), changeGold);

		// The notice shows the gold change after the quest flush has finished.
		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(msg, null, false);
	}

	///////////////////////////////////////////////////////////////////////////
	/// 영혼석 추출
	///////////////////////////////////////////////////////////////////////////
	// 추출 시작
	private void OnClick_Select_SoulExtraction() {
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		UIEventReceiver_SelectCharState.eState state = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState;
		// Extraction mode has the same select-mode refusal as the sell and crush buttons.
		if(state == UIEventReceiver_SelectCharState.eState.eState_TeamSetting && PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode) {
			return;
		}
		
		Buttons.SetActive(false);
		SoulExtraction.SetActive(true);
		
		extractionMode = true;
		
		
		// 리스트 갱신
		ReFreshHeroList();
	}
	
	/// <summary>
	/// 영혼석 추출 여부 물어보기
	/// </summary>
	private void OnClick_Extraction_OK() {
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		// With no picks, the handler shows a prompt and stops before any warning.
		if( m_HeroExtractionList.Count == 0 ) {
			// 영혼석 추출할 영웅을 선택해 주십시오.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.SelectExtractionHero"), null);
			return;
		}
		
		// 슈퍼 레어 체크
		foreach(KeyValuePair<long, HeroInfo> heroInfo in m_HeroExtractionList) {
			// 룬이 장착되어 있으면 팔려고 하는 경우 경고
			if(0 < heroInfo.Value.RuneCount() || 0 < heroInfo.Value.EquipItemCount()) {
				// 장착하신 룬이 해체됩니다. 영혼석 추출을 진행 하겠습니까?
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Extraction.RuneMaterialHero"), HeroExtractionOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				
				return;
			}
			
			// 4성 초과 영웅인 경우 경고
			else if(4 < heroInfo.Value.Class) {
				// Same rule as selling: the first hero with runes or equipment, or else class
				// above 4, shows a warning whose Yes leads to HeroExtractionOK.
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Extraction.3StarMaterialHero"), HeroExtractionOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));

				return;
			}
		}
		
		// Reached only when no picked hero triggers a warning.
		HeroExtractionOK();
	}
	
	/// <summary>
	/// 영혼석 추출 리스트에서 나가기
	/// </summary>
	private void OnClick_Extraction_Cancel() {
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		foreach(KeyValuePair<long, HeroInfo> heroInfo in m_HeroSellList) {
			heroInfo.Value.selected	= false;
			heroInfo.Value.choiced	= false;
			heroInfo.Value.owned	= false;
		}
		
		// All three pick lists are emptied and both sell and extraction flags are cleared before
		// rebuilding.
		m_HeroSellList.Clear();
		m_HeroExtractionList.Clear();
		m_HeroCrushList.Clear();

		Buttons.SetActive(true);
		SoulExtraction.SetActive(false);
		
		sellMode = false;
		extractionMode = false;
		
		// 리스트 갱신
		ReFreshHeroList();
	}
	
	/// <summary>
	/// 영혼석 추출 진짜 할지 물어보기
	/// </summary>
	private void HeroExtractionOK() {
		// The confirm message is formatted with the number of heroes picked for extraction.
		string msg = string.Format(LocaleString.Find("Lobby.TeamSetting.DoSoulExtractionMani"), m_HeroExtractionList.Count);
		
		// 네트웍 수정
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg, OnExtraction, null, string.Empty, string.Empty); 
	}
	
	/// <summary>
	/// 영혼석 추출 시작.
	/// </summary>
	private void OnExtraction() {
		StartCoroutine(Coroutine_Extraction());
	}

	public IEnumerator Coroutine_Extraction() {

		List<extraction_elem> extractionList = new List<extraction_elem>();

		foreach(KeyValuePair<long, HeroInfo> item in m_HeroExtractionList) {
			extractionList.Add(new extraction_elem() { 
				char_no = item.Value.char_no
				, char_index = (int)item.Value.index
				, char_grade = (byte)item.Value.Class
			});
		}

		// The server call is made by Player_Info, and success is read from its errorCode
		// afterwards.
		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_SOUL_STONE_E(extractionList));

		// Only on errorCode 0 are the heroes removed locally, the mode ended and the list rebuilt.
		// On any other code the panel stays as it was.
		if(Player_Info.instance.errorCode == 0) {
			// 영혼석 추출 서버에 적용

			foreach(KeyValuePair<long, HeroInfo> item in m_HeroExtractionList) {
				Player_Info.instance.RemoveHeroList(item.Value.char_no);
			}

			
			m_HeroExtractionList.Clear();
			
			sellMode = false;
			extractionMode = false;
			
			// 리스트 갱신
			yield return StartCoroutine(Coroutine_ReFreshHeroList());
		}
	}

	/// <summary>
	/// 영혼석 추출 하려는 리스트에 자리가 남아있는지 확인
	/// </summary>
	/// <returns><c>true</c>, if extraction hero list full was ised, <c>false</c> otherwise.</returns>
	public bool IsExtractionHeroListFull() {
		// Reports full at 10 or more picks.
		if(10 > m_HeroExtractionList.Count) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 영혼석 추출 하려는 리스트에 등록
	/// </summary>
	/// <returns><c>true</c>, if extraction hero list was inserted, <c>false</c> otherwise.</returns>
	/// <param name="i_heroInfo">등록할 HeroInfo</param>
	public bool InsertHeroExtractionList(HeroInfo i_heroInfo) {
		if(null == i_heroInfo) {
			return false;
		}
		
		// A duplicate char_no returns false and changes nothing. The limit of 10 is not enforced
		// here.
		if(false == m_HeroExtractionList.ContainsKey(i_heroInfo.char_no)) {
			m_HeroExtractionList.Add(i_heroInfo.char_no, i_heroInfo);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// 영혼석 추출 하려는 리스트에서 삭제
	/// </summary>
	/// <returns><c>true</c>, if extraction hero list was removed, <c>false</c> otherwise.</returns>
	/// <param name="i_heroInfo">삭제할 HeroInfo</param>
	public bool RemoveHeroExtractionList(HeroInfo i_heroInfo) {
		if(null == i_heroInfo) {
			return false;
		}
		
		// Returns true only when the hero was picked and has been removed.
		if(m_HeroExtractionList.ContainsKey(i_heroInfo.char_no)) {
			m_HeroExtractionList.Remove(i_heroInfo.char_no);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// 아이템 인벤으로 이동 버튼
	/// </summary>
	private void OnClick_Button_Item() {
		if(false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}
		
		// 라디오 체크
		if(true == PanelRoot.Contains<UIPanel_TeamSetting>()) {
			// When the team-setting panel is open, its radio colliders are disabled before the
			// item inventory is opened.
			PanelRoot.Get<UIPanel_TeamSetting>().SetRadioColliderState(false);
		}

		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenItemInventory();
	}



	/// <summary>
	/// 강림 모드 시작 버튼
	/// </summary>
	private void OnClick_Button_HeroCrush() {

		if (false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		UIEventReceiver_SelectCharState.eState state = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState;
		// Crush mode is refused in team-setting select mode, like the other two modes.
		if (state == UIEventReceiver_SelectCharState.eState.eState_TeamSetting && PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode) {
			return;
		}

		Buttons.SetActive(false);
		HeroCrush.SetActive(true);

		heroCrushMode = true;


		// 리스트 갱신
		ReFreshHeroList();
	}

	/// <summary>
	/// 강림 여부 물어보기
	/// </summary>
	private void OnClick_HeroCrush_OK() {

		if (false == UITouchBlocker.TryLock(0.4f)) {

			return;
		}
		// 강림 슬롯이 비었을 경우
		if (m_HeroCrushList.Count == 0) {
			// 강림시킬 영웅을 선택해 주십시오.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.SelectCrushHero"), null);
			return;
		}

		// 강림부적이 부족할 경우
		if (Player_Info.instance.CrushStamp < m_HeroCrushList.Count) {
			// Each pick needs one crush stamp. For example, 5 picks with 2 stamps is a shortage of
			// 3, which the message reports.
			int diff = m_HeroCrushList.Count - Player_Info.instance.CrushStamp;
			string msg = string.Format(LocaleString.Find("Lobby.TeamSetting.ShortageCrushStamp"), diff);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
			return;
		}

		// 슈퍼 레어 체크
		foreach (KeyValuePair<long, HeroInfo> heroInfo in m_HeroCrushList) {

			// 룬이 장착되어 있으면 팔려고 하는 경우 경고
			if (0 < heroInfo.Value.RuneCount() || 0 < heroInfo.Value.EquipItemCount()) {

				// 장착하신 룬이 해체됩니다.
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.RuneMaterialHero"), HeroCrushOK, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));

				// Same warning rule as selling, except that the Yes button is labelled with the
				// crush string.
				return;
			}

			// 4성 초과 영웅인 경우 경고
			else if (4 < heroInfo.Value.Class) {
				// Class above 4 warns; this check is reached only for heroes without runes or
				// equipment.
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.3StarMaterialHero"), HeroCrushOK, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));

				return;
			}
		}

		// Reached only when stamps suffice and no picked hero triggers a warning.
		HeroCrushOK();
	}

	/// <summary>
	/// 강림 리스트에서 나가기
	/// </summary>
	private void OnClick_HeroCrush_Cancel() {
		if (false == UITouchBlocker.TryLock(0.4f)) {
			return;
		}

		foreach (KeyValuePair<long, HeroInfo> heroInfo in m_HeroCrushList) {
			heroInfo.Value.selected = false;
			heroInfo.Value.choiced = false;
			heroInfo.Value.owned = false;
		}

		// All three pick lists are emptied before the mode flags are reset.
		m_HeroSellList.Clear();
		m_HeroExtractionList.Clear();
		m_HeroCrushList.Clear();

		Buttons.SetActive(true);
		HeroCrush.SetActive(false);

		sellMode = false;
		extractionMode = false;
		// All three mode flags are cleared, so the rebuild returns to normal mode with
		// placeholders.
		heroCrushMode = false;

		// 리스트 갱신
		ReFreshHeroList();
	}

	/// <summary>
	/// 강림 진짜 할지 물어보기
	/// </summary>
	private void HeroCrushOK() {
	
		string msg = string.Format(LocaleString.Find("Lobby.TeamSetting.DoCrushMani"), m_HeroCrushList.Count);

		// The final confirm labels its buttons with the crush and no strings; its Yes leads to
		// OnHeroCrush.
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg, OnHeroCrush, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));

	}

	/// <summary>
	/// 강림 시작.
	/// </summary>
	private void OnHeroCrush() {

		StartCoroutine(Coroutine_HeroCrush());
	}

	public IEnumerator Coroutine_HeroCrush() {

		List<ultimate_crush_elem> crushList = new List<ultimate_crush_elem>();

		foreach (KeyValuePair<long, HeroInfo> item in m_HeroCrushList) {
			// Crush elements carry only char_no and index, with no grade.
			crushList.Add(new ultimate_crush_elem() {
				char_no = item.Value.char_no
				, char_index = (int)item.Value.index
			});
		}

		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_ULTIMATE_C(crushList));

		// As with extraction, local removal, clearing the picks, ending the mode and the rebuild
		// happen only on errorCode 0.
		if (Player_Info.instance.errorCode == 0) {
			// 강림 서버에 적용

			foreach (KeyValuePair<long, HeroInfo> item in m_HeroCrushList) {
				Player_Info.instance.RemoveHeroList(item.Value.char_no);
			}


			m_HeroCrushList.Clear();

			sellMode = false;
			extractionMode = false;
			heroCrushMode = false;

			// 리스트 갱신
			yield return StartCoroutine(Coroutine_ReFreshHeroList());
		}
	}

	/// <summary>
	/// 강림 하려는 리스트에 자리가 남아있는지 확인
	/// </summary>
	/// <returns><c>true</c>, if CrushHeroList was ised, <c>false</c> otherwise.</returns>
	public bool IsHeroCrushListFull() {
		// Reports full at 10 or more picks.
		if (10 > m_HeroCrushList.Count) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// 강림 하려는 리스트에 등록
	/// </summary>
	/// <returns><c>true</c>, if CrushHeroList was inserted, <c>false</c> otherwise.</returns>
	/// <param name="i_heroInfo">등록할 HeroInfo</param>
	public bool InsertHeroCrushList(HeroInfo i_heroInfo) {
		if (null == i_heroInfo) {
			return false;
		}

		// A duplicate char_no returns false. The limit of 10 is left to IsHeroCrushListFull.
		if (false == m_HeroCrushList.ContainsKey(i_heroInfo.char_no)) {
			m_HeroCrushList.Add(i_heroInfo.char_no, i_heroInfo);

			return true;
		}

		return false;
	}

	/// <summary>
	/// 강림 하려는 리스트에서 삭제
	/// </summary>
	/// <returns><c>true</c>, if CrushHeroList was removed, <c>false</c> otherwise.</returns>
	/// <param name="i_heroInfo">삭제할 HeroInfo</param>
	public bool RemoveHeroCrushList(HeroInfo i_heroInfo) {
		if (null == i_heroInfo) {
			return false;
		}

		// Returns true only when the hero was picked and has been removed.
		if (m_HeroCrushList.ContainsKey(i_heroInfo.char_no)) {
			m_HeroCrushList.Remove(i_heroInfo.char_no);

			return true;
		}

		return false;
	}
}
