/*
 * Castle selection screen for the guild siege, paging through ten castle map pages. m_iCurPage is
 * 1-based and indexes the page checkboxes and highlight sprites as page − 1.
 * Coroutine_RefreshSiegeInfo picks the page from the siege castle number and, when needed, updates
 * siege info from the server before calling Coroutine_LoadCastleMap. That load is guarded by the
 * loading flag; outside siege time it fetches page occupancy, then swaps the map prefab with an
 * optional black fade. Every forced touch lock is counted in thisTouchLock so OnDestroy can
 * release any that are still held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Guild_SiegeBattle/Panel_Guild_SelectCastle", "Anchor_Center")]
public class UIPanel_Guild_SelectCastle : MonoBehaviour
{
	/// <summary>
	/// Update polls on the same 5 second interval as this value.
	/// </summary>
	private const int refreshSecond = 5;

	public UILabel m_Label_MapName;

	public UILabel m_Label_RemainTime;

	/// <summary>
	/// DateTime.MinValue means the poll timer has not started; Update starts it on first sight.
	/// </summary>
	private DateTime RefreshTime = DateTime.MinValue;

	private GameObject CastleMapObject;

	public GameObject leftArrow;

	public GameObject rightArrow;

	public UIButton m_Button_Start;

	public UILabel Label_Refresh;

	/// <summary>
	/// Static, so it survives panel instances. It holds the currently registered map prefab so a
	/// page change can unload the previous one.
	/// </summary>
	private static string lastCastleMapPrefab = string.Empty;

	private bool isInit;

	private bool loading;

	public List<UICheckbox> m_List_checkbox_Page = new List<UICheckbox>();

	/// <summary>
	/// One highlight per page, indexed by page − 1 like m_List_checkbox_Page.
	/// </summary>
	public GameObject[] m_Sprite_PageButton_Activate = new GameObject[10];

	private int m_iCurPage;

	/// <summary>
	/// Number of ForcedtLock calls not yet matched by ForcedUnlock.
	/// </summary>
	private int thisTouchLock;

	public bool IsLoading
	{
		get { return loading; }
	}

	public int curPage
	{
		get
		{
			return m_iCurPage;
		}
		set
		{
			m_iCurPage = value;
		}
	}

	/// <summary>
	/// Page 1 hides the left arrow and page 10 hides the right arrow. Pages 2 to 9 show both.
	/// </summary>
	private void SetArrowIcon()
	{
		if (1 < m_iCurPage)
		{
			leftArrow.SetActive(true);
		}
		else
		{
			leftArrow.SetActive(false);
		}
		if (10 <= m_iCurPage)
		{
			rightArrow.SetActive(false);
		}
		else
		{
			rightArrow.SetActive(true);
		}
	}

	private void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackCommand(this, OnExit);
	}

	private void OnDestroy()
	{
		// If the panel dies mid-load, for example with two coroutines each holding a lock, both
		// locks are released here.
		int num = 0;
		while (num < thisTouchLock)
		{
			UITouchBlocker.ForcedUnlock();
			num++;
		}
		thisTouchLock = 0;
		m_Label_MapName = null;
		m_Label_RemainTime = null;
		CastleMapObject = null;
		leftArrow = null;
		rightArrow = null;
		m_Button_Start = null;
		Label_Refresh = null;
		m_List_checkbox_Page = null;
		m_Sprite_PageButton_Activate = null;
	}

	private void OnExit()
	{
		if (UITouchBlocker.TryLock(0.4f))
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattle_CastleMap();
			// Unchecks the current page and resets to page 1. Clearing isInit keeps the next load
			// from calling HideNow on a stale map.
			m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
			m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
			m_iCurPage = 1;
			isInit = false;
		}
	}

	private void Start()
	{
		RefreshTime = DateTime.Now;
	}

	private void Update()
	{
		// While both conditions hold, a new refresh coroutine is started on every frame.
		if (GuildManager.instance.IsAddGuildBoardItem && RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen)
		{
			StartCoroutine(PanelRoot.Get<UIPanel_Guild_SiegeBattle>().Coroutine_RefreshSiegeBattleCondition());
		}
		if (RefreshTime == DateTime.MinValue)
		{
			RefreshTime = DateTime.Now;
		}
		else if (RefreshTime.AddSeconds(5.0) < DateTime.Now)
		{
			if (GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.IsTimeOut())
			{
				StartCoroutine(Coroutine_RefreshSiegeInfo());
			}
			else
			{
				m_Label_RemainTime.text = GetSiegeRemainTime();
			}
			RefreshTime = DateTime.Now;
		}
	}

	/// <summary>
	/// Shows the remaining time in whole hours, with minutes rounded up by one. For example, 1h 59m
	/// 30s gives minutes 60, which rolls over to 2 hours and 0 minutes. A negative span that leaves
	/// minutes below zero is clamped to 0 minutes.
	/// </summary>
	public string GetSiegeRemainTime()
	{
		TimeSpan remainTime = GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.GetRemainTime();
		int hours = (int)remainTime.TotalHours;
		int minutes = remainTime.Minutes + 1;
		if (0 > minutes)
		{
			minutes = 0;
		}
		if (60 <= minutes)
		{
			hours++;
			minutes = 0;
		}
		// The end and start messages both receive hours and minutes as their two arguments.
		if (GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType == RemainTimeInfo.eType.eEnd)
		{
			return string.Format(LocaleString.Find("siege.RemainTime.End"), hours, minutes);
		}
		return string.Format(LocaleString.Find("siege.RemainTime.Start"), hours, minutes);
	}

	public IEnumerator Coroutine_RefreshSiegeInfo()
	{
		// The lock is counted so OnDestroy can release it if the coroutine never finishes.
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		// If the castle number is 0 or less, the current page is kept and only clamped below.
		if (0 < GuildManager.instance.GuildSiegeBattleInfo.iCastleNo)
		{
			if (GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime() || GuildManager.instance.GuildSiegeBattleInfo.IsMyGuildCastle(GuildManager.instance.GuildSiegeBattleInfo.iCastleNo))
			{
				int iCurCastleNo = GuildManager.instance.GuildSiegeBattleInfo.iCastleNo;
				// Integer ceiling of castleNo / 10: castle 23 gives (23 + 9) / 10 = 3, and castle
				// 10 gives 19 / 10 = 1.
				m_iCurPage = (iCurCastleNo + 10 - 1) / 10;
			}
			else
			{
				m_iCurPage = 1;
			}
		}
		// Clamping to 1..10 keeps page − 1 inside the ten-element checkbox and sprite collections.
		if (1 > m_iCurPage)
		{
			m_iCurPage = 1;
		}
		else if (10 < m_iCurPage)
		{
			m_iCurPage = 10;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = true;
		// Siege info is re-read from the server when the timer has expired or a state change is
		// flagged. The flag is cleared only after that update finishes.
		if (GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.IsTimeOut())
		{
			yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_SIEGE_INFO_U());
		}
		else if (GuildManager.instance.GuildSiegeBattleInfo.IsChangeState)
		{
			yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_SIEGE_INFO_U());
			GuildManager.instance.GuildSiegeBattleInfo.IsChangeState = false;
		}
		m_Label_RemainTime.text = GetSiegeRemainTime();
		yield return StartCoroutine(Coroutine_LoadCastleMap(false));
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	/// <summary>
	/// i_bFade adds the black fade out and in. hideToLeft sets the direction for HideNow on the
	/// outgoing map.
	/// </summary>
	public IEnumerator Coroutine_LoadCastleMap(bool i_bFade, bool hideToLeft = true)
	{
		// A second call while a load runs returns at once without taking a lock, so page clicks
		// during loading are dropped.
		if (loading)
		{
			yield break;
		}
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		loading = true;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(true);
		// During siege time, Start is enabled whenever a castle number is set. Otherwise it is
		// enabled only for the guild's own castle, and the page occupancy is fetched before
		// drawing.
		if (GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime())
		{
			if (0 < GuildManager.instance.GuildSiegeBattleInfo.iCastleNo)
			{
				m_Button_Start.isEnabled = true;
			}
			else
			{
				m_Button_Start.isEnabled = false;
			}
		}
		else
		{
			if (GuildManager.instance.GuildSiegeBattleInfo.IsMyGuildCastle(GuildManager.instance.GuildSiegeBattleInfo.iCastleNo))
			{
				m_Button_Start.isEnabled = true;
			}
			else
			{
				m_Button_Start.isEnabled = false;
			}
			yield return StartCoroutine(Coroutine_P_CLAN_SIEGE_PAGE_R());
		}
		// Arrow colliders stay off until the new map is ready or creation fails.
		leftArrow.GetComponent<BoxCollider>().enabled = false;
		rightArrow.GetComponent<BoxCollider>().enabled = false;
		if (i_bFade)
		{
			// HideNow runs only on a map that finished a previous load, marked by isInit.
			if (CastleMapObject != null && isInit)
			{
				UINode_CastleMapPart script = CastleMapObject.GetComponent<UINode_CastleMapPart>();
				if (script != null)
				{
					script.HideNow(hideToLeft);
				}
			}
			// Raises the black overlay alpha by the factors LinearFactor yields, one step per
			// frame.
			foreach (float factors in Loops.LinearFactor(0.2f, 1f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = factors;
				yield return new WaitForEndOfFrame();
			}
		}
		m_Label_MapName.text = LocaleString.Find("Lobby.Guild.Castle.Page." + m_iCurPage);
		// The map prefab and the locale title both end in the page number.
		string PrefabName = "WorldMap/WorldPart2DPart._Prefabs/WorldMap2D/WorldMapParts/Guild_Castle_Map_" + m_iCurPage;
		if (null != CastleMapObject)
		{
			UnityEngine.Object.Destroy(CastleMapObject);
			CastleMapObject = null;
		}
		// Registration changes only when the page changes: the previous prefab is unloaded and
		// unregistered first. Reloading the same page reuses the existing registration.
		if (lastCastleMapPrefab != PrefabName)
		{
			if (!string.IsNullOrEmpty(lastCastleMapPrefab))
			{
				ResourceManager.instance.UnloadObject(lastCastleMapPrefab);
				ResourceManager.instance.UnregisterStaticPrefab(lastCastleMapPrefab);
			}
			ResourceManager.instance.RegisterStaticPrefab(PrefabName);
		}
		lastCastleMapPrefab = PrefabName;
		CastleMapObject = ResourceManager.instance.CreateObject<GameObject>(PrefabName, base.transform, Vector3.zero);
		// If the map fails to create, the touch lock, arrows, loading flag and fade are released.
		if (null == CastleMapObject)
		{
			if (i_bFade)
			{
				SceneState_SelectChar.instance.blackSprite.alpha = 0f;
			}
			leftArrow.GetComponent<BoxCollider>().enabled = true;
			rightArrow.GetComponent<BoxCollider>().enabled = true;
			loading = false;
			UITouchBlocker.ForcedUnlock();
			thisTouchLock--;
		}
		else
		{
			// Waits for the map to fill its castle info before arrows are set and the fade lifts.
			yield return StartCoroutine(CastleMapObject.GetComponent<UINode_CastleMapPart>().coroution_RefreshCastleInfo());
			SetArrowIcon();
			CastleMapObject.transform.localScale = new Vector3(1f, 1f, 1f);
			yield return new WaitForEndOfFrame();
			if (i_bFade)
			{
				foreach (float factors in Loops.LinearFactor(0.3f, 1f))
				{
					SceneState_SelectChar.instance.blackSprite.alpha = 1f - factors;
					yield return new WaitForEndOfFrame();
				}
			}
			// Unused assets are freed after the old map object is destroyed and the new one is
			// shown.
			yield return Resources.UnloadUnusedAssets();
			leftArrow.GetComponent<BoxCollider>().enabled = true;
			rightArrow.GetComponent<BoxCollider>().enabled = true;
			loading = false;
			isInit = true;
			UITouchBlocker.ForcedUnlock();
			thisTouchLock--;
		}
	}

	/// <summary>
	/// Moving left passes hideToLeft false, the opposite direction of moving right.
	/// </summary>
	private void OnClick_Button_Left()
	{
		if (loading)
		{
			return;
		}
		if (UITouchBlocker.TryLock(0.4f))
		{
			if (1 < m_iCurPage)
			{
				m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
				m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
				m_iCurPage--;
				StartCoroutine(Coroutine_LoadCastleMap(true, false));
			}
		}
	}

	private void OnClick_Button_Right()
	{
		if (loading)
		{
			return;
		}
		if (UITouchBlocker.TryLock(0.4f))
		{
			if (10 > m_iCurPage)
			{
				m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
				m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
				m_iCurPage++;
				StartCoroutine(Coroutine_LoadCastleMap(true));
			}
		}
	}

	private void OnClick_Button_SeasonRanking()
	{
		if (UITouchBlocker.TryLock(0.4f))
		{
			PanelRoot.Show<UIPanel_SiegeBattle_Ranking_Season>();
		}
	}

	private void OnClick_Button_Start()
	{
		if (UITouchBlocker.TryLock(0.4f))
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen = true;
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenSiegeBattleInfo();
		}
	}

	/// <summary>
	/// The page handlers are checkbox callbacks. They ignore an uncheck, any click during a load,
	/// and a click on the current page. Page 1 always passes hideToLeft false.
	/// </summary>
	private void OnClick_Button_Page_1(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 1)
		{
			return;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 1;
		StartCoroutine(Coroutine_LoadCastleMap(true, false));
	}

	private void OnClick_Button_Page_2(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 2)
		{
			return;
		}
		// hideToLeft is false when coming from a higher page. For example, from page 5 the old map
		// leaves the same way as a left-arrow step; from page 1 it leaves like a right-arrow step.
		bool hideToLeft = true;
		if (2 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 2;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_3(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 3)
		{
			return;
		}
		bool hideToLeft = true;
		if (3 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 3;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_4(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 4)
		{
			return;
		}
		bool hideToLeft = true;
		if (4 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 4;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_5(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 5)
		{
			return;
		}
		bool hideToLeft = true;
		if (5 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 5;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_6(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 6)
		{
			return;
		}
		bool hideToLeft = true;
		if (6 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 6;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_7(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 7)
		{
			return;
		}
		bool hideToLeft = true;
		if (7 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 7;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_8(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 8)
		{
			return;
		}
		bool hideToLeft = true;
		if (8 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 8;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_9(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 9)
		{
			return;
		}
		bool hideToLeft = true;
		if (9 < m_iCurPage)
		{
			hideToLeft = false;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 9;
		StartCoroutine(Coroutine_LoadCastleMap(true, hideToLeft));
	}

	private void OnClick_Button_Page_10(bool isActive)
	{
		if (!isActive)
		{
			return;
		}
		if (loading)
		{
			return;
		}
		if (m_iCurPage == 10)
		{
			return;
		}
		m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
		m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
		m_iCurPage = 10;
		// Page 10 relies on the default hideToLeft true, since every other page is lower.
		StartCoroutine(Coroutine_LoadCastleMap(true));
	}

	/// <summary>
	/// Skipped when GuildManager already reports this page as loaded. Otherwise it runs the
	/// PlatformService update on a root coroutine, then makes the encrypted page request with the
	/// clan number, user number and page.
	/// </summary>
	public IEnumerator Coroutine_P_CLAN_SIEGE_PAGE_R()
	{
		if (GuildManager.instance.IsLoadPage(m_iCurPage))
		{
			yield break;
		}
		
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var facade = webFacade;
		var serviceMethod = new CryptoFacade.serviceMethod<o_clan_siege_page_r, i_clan_siege_page_r>(webFacade.Service.P_CLAN_SIEGE_PAGE_R);
		var beginMethod = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW);
		var endMethod = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW);
		var input = new i_clan_siege_page_r();
		input.i_clan_no = GuildManager.instance.MyGuildInfo.guild_no;
		input.i_user_no = Player_Info.instance.User_no;
		input.i_page = m_iCurPage;
		var @async = CryptoFacade.EncryptCallServiceEx(facade, serviceMethod, beginMethod, endMethod, input);
		yield return @async.coroutine;
		o_clan_siege_page_r output = @async.Value;
		
		// A nonzero result is passed to the shared error handler, and nothing is stored.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		if (output.o_siege_page_list == null)
		{
			yield break;
		}
		// List entry i fills slot i. Null entries leave their slot null, and every filled slot is
		// marked occupied.
		Guild_CastleInfo[] arrCastleInfo = new Guild_CastleInfo[10];
		for (int i = 0; i < output.o_siege_page_list.Length; i++)
		{
			if (output.o_siege_page_list[i] != null)
			{
				arrCastleInfo[i] = new Guild_CastleInfo();
				arrCastleInfo[i].Clear();
				arrCastleInfo[i].iIndex = output.o_siege_page_list[i].castle_no;
				arrCastleInfo[i].guild_no = output.o_siege_page_list[i].clan_no;
				arrCastleInfo[i].iCastleLevel = output.o_siege_page_list[i].grade;
				arrCastleInfo[i].guild_name = output.o_siege_page_list[i].clan_name;
				arrCastleInfo[i].mark_icon_index = output.o_siege_page_list[i].mark_icon;
				arrCastleInfo[i].markBack_icon_index = output.o_siege_page_list[i].mark_back;
				arrCastleInfo[i].iScore = output.o_siege_page_list[i].score;
				arrCastleInfo[i].eStatus = Guild_CastleInfo.eCastleState.eOccupy;
			}
		}
		// Stored per page, which GuildManager.IsLoadPage then consults to skip later requests.
		GuildManager.instance.InsertOccupyCastleInfo(m_iCurPage, arrCastleInfo);
	}

	public void OnClick_Button_Close()
	{
		if (UITouchBlocker.TryLock(0.4f))
		{
			// Resets the page state and clears cached page info before closing the map and
			// returning to guild info.
			m_List_checkbox_Page[m_iCurPage - 1].isChecked = false;
			m_Sprite_PageButton_Activate[m_iCurPage - 1].SetActive(false);
			m_iCurPage = 1;
			isInit = false;
			GuildManager.instance.Clear_SiegePageInfo();
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseSiegeBattle_CastleMap();
			PanelRoot.Show<UIPanel_Guild_Info>();
		}
	}

	private void OnClick_Button_Refresh()
	{
		// The touch lock is taken before the cooldown check. If ByButtonRefreshMinute is 3, a
		// press succeeds only 3 or more minutes after the last successful one.
		if (UITouchBlocker.TryLock(0.4f) && GuildManager.instance.ByButtonRefreshTime.AddMinutes(GuildManager.instance.ByButtonRefreshMinute) <= DateTime.Now)
		{
			GuildManager.instance.ByButtonRefreshTime = DateTime.Now;
			StartCoroutine(coroutine_Refresh());
		}
	}

	private IEnumerator coroutine_Refresh()
	{
		// Starts the server read and polls ServerReadOK each frame before redrawing page and map.
		StartCoroutine(GuildManager.instance.Coroutine_CLAN_SIEGE_INFO_R());
		while (!GuildManager.instance.ServerReadOK)
		{
			yield return new WaitForEndOfFrame();
		}
		StartCoroutine(Coroutine_RefreshSiegeInfo());
	}
}
