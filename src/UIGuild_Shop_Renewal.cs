/*
 * Shows the guild shop tab: guild points, the player's loyalty, a count badge of buyable items for
 * each shop type, and a grid of shop items for the chosen tab. Start and Refresh both ask
 * GuildActionReceiver whether a shop-arrange refresh is pending and, if so, run the GuildManager
 * request; Refresh waits for it before selecting the first tab. Each tab handler fills the grid
 * from Table_Guild_Shop_Info records, reusing grid children and adding prefab copies only when
 * needed. Update rewrites the labels and badges every frame.
 */
using UnityEngine;
using System.Collections;

public class UIGuild_Shop_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	/// <summary>
	/// Shop type names used to query badge counts; entry i drives m_ItemCounts[i] and
	/// m_Label_ItemCounts[i].
	/// </summary>
	private string[] shop_types;
	/// <summary>
	/// The number of record ids the master tab scans, ids 0 to 3.
	/// </summary>
	private const int MAX_ACTIVE_MEMBER_TAB_NUM = 4;
	public static UIGuild_Shop_Renewal current;

	[SerializeField]
	private UICheckbox[] m_Tabs;
	[SerializeField]
	private UIDraggablePanel m_DraggablePanel;
	[SerializeField]
	private UIPanel m_Panel;
	[SerializeField]
	private UIGrid m_Grid;
	[SerializeField]
	private GameObject m_PrefabGuildShopItem;
	[SerializeField]
	private UILabel m_GuildPoint;
	[SerializeField]
	private UILabel m_LoyaltyPoint;

	[SerializeField]
	private GameObject[] m_ItemCounts;

	[SerializeField]
	private UILabel[] m_Label_ItemCounts;

	private void Awake()
	{
		current = this;
		shop_types = new string[] { "ExpireTime", "ExpireCount", "Special" };
	}

	private void Start()
	{
		// A true result from ResetAction means an arrange refresh was pending; the request runs
		// through RootScript rather than this component.
		if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanShopUIClanShopArrangeRefresh) == true)
		{
			RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_R());
		}
	}

	private void Update()
	{
		// Without guild info the points label shows 0; a missing member entry does the same for
		// loyalty below.
		if (GuildManager.instance.MyGuildInfo == null)
			m_GuildPoint.text = string.Format("0");
		else
			m_GuildPoint.text = string.Format("{0:#,0}", GuildManager.instance.MyGuildInfo.guild_Point);

		GuildUserinfo myUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
		if (myUserInfo == null)
		{
			m_LoyaltyPoint.text = "0";
		}
		else
		{
			m_LoyaltyPoint.text = string.Format("{0:#,0}", myUserInfo.loyalty);
		}

		// Badges stop at the shorter of m_ItemCounts and shop_types, and m_Label_ItemCounts must
		// cover every badge used. For example, a count of 3 shows the badge with 3, and a count of
		// 0 hides it.
		for (int i = 0; i < m_ItemCounts.Length; ++i)
		{
			if (i >= shop_types.Length)
			{
				break;
			}

			int _boundItemCount = GuildManager.instance.GetClanShopBuyableItemCount(shop_types[i]);

			if (_boundItemCount > 0)
			{
				m_ItemCounts[i].SetActive(true);
				m_Label_ItemCounts[i].text = _boundItemCount.ToString();
			}
			else
			{
				m_ItemCounts[i].SetActive(false);
			}
		}
	}

	public override void Refresh()//정보값만 갖는다.
	{
		StartCoroutine(Coroutine_Refresh());
	}

	public override void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	IEnumerator Coroutine_Refresh()
	{
		// Waits for the arrange request, if one was started, so the first tab's list is built
		// after it completes.
		if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanShopUIClanShopArrangeRefresh) == true)
		{
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_R());
		}

		m_Tabs[0].isChecked = true;
	}

	void OnTab_PeroidProduct(bool isCheck)
	{
		if (isCheck == false)
			return;

		// Tabs map to record ids: period 1, quantity 2, special 3; the master tab merges ids 0 to
		// 2.
		StartCoroutine(Coroutine_RefreshGuildShopItem(1));
	}

	void OnTab_QuentityProduct(bool isCheck)
	{
		if (isCheck == false)
			return;

		StartCoroutine(Coroutine_RefreshGuildShopItem(2));
	}

	void OnTab_SpecialProduct(bool isCheck)
	{
		if (isCheck == false)
			return;

		StartCoroutine(Coroutine_RefreshGuildShopItem(3));
	}

	void OnTab_MasterProduct(bool isCheck)
	{
		if (isCheck == false)
			return;

		StartCoroutine(Coroutine_RefreshGuildShopItem_Master());
	}

	public IEnumerator Coroutine_RefreshGuildShopItem(int tabIndex)
	{
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		// Items come from the record whose id equals the tab index.
		Record_GuildShopInfo record = (Record_GuildShopInfo)GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", tabIndex);

		int itemCount = record.GuildShopItemList.Length;
		int i = 0;
		
		// Grid children are reused by position, and prefab copies are added only past the current
		// child count. For example, 5 items on a 3-child grid reuse 3 children and add 2.
		for (i = 0; i < itemCount; ++i)
		{
			GameObject item = null;
			if (i < m_Grid.transform.childCount)
			{
				item = m_Grid.transform.GetChild(i).gameObject;
			}
			else
			{
				item = NGUITools.AddChild(m_Grid.gameObject, m_PrefabGuildShopItem.gameObject);
			}

			item.SetActive(true);
			item.GetComponent<UIItem_GuildShop>().SettingDatas(record.GuildShopItemList[i], this, false);
		}

		// Children past the item count are hidden rather than destroyed, so the next tab can reuse
		// them.
		while (i < m_Grid.transform.childCount)
		{
			m_Grid.transform.GetChild(i).gameObject.SetActive(false);
			++i;
		}

		m_Grid.Reposition();
		m_DraggablePanel.ResetPosition();
		m_Panel.Refresh();

		// Nothing yields before this point, so the loading panel is shown and hidden within the
		// same call.
		PanelRoot.Hide<UIPanel_SyncLoading>();
		yield break;
	}

	private IEnumerator Coroutine_RefreshGuildShopItem_Master()
	{
		System.Collections.Generic.List<GuildShopItem> shopItems = new System.Collections.Generic.List<GuildShopItem>();

		// Merges the items of ids 0, 1 and 2 in order; id 3 is skipped.
		for (int i = 0; i < MAX_ACTIVE_MEMBER_TAB_NUM; ++i)
		{
			if (i == 3)
				continue;

			Record_GuildShopInfo record = (Record_GuildShopInfo)GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", i);

			for (int j = 0; j < record.GuildShopItemList.Length; ++j)
			{
				shopItems.Add(record.GuildShopItemList[j]);
			}
		}

		int itemCount = shopItems.Count;
		int k = 0;

		for (k = 0; k < itemCount; ++k)
		{
			GameObject item = null;
			if (k < m_Grid.transform.childCount)
			{
				item = m_Grid.transform.GetChild(k).gameObject;
			}
			else
			{
				item = NGUITools.AddChild(m_Grid.gameObject, m_PrefabGuildShopItem.gameObject);
			}

			item.SetActive(true);
			// Passes true as the third argument, where the single-tab fill passes false.
			item.GetComponent<UIItem_GuildShop>().SettingDatas(shopItems[k], this, true);
		}

		while (k < m_Grid.transform.childCount)
		{
			m_Grid.transform.GetChild(k).gameObject.SetActive(false);
			++k;
		}

		m_Grid.Reposition();
		m_DraggablePanel.ResetPosition();
		m_Panel.Refresh();
		// Unlike the single-tab fill, this one shows no loading panel.
		yield break;
	}
}
