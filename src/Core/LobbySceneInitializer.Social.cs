using System.Reflection;
using UnityEngine;

/// <summary>
/// The lobby's friends, visit, guild and hall of heroes screens: the parts their prefabs hold.
/// </summary>
public partial class LobbySceneInitializer
{
	// The pages of castles the siege's castle choice shows.
	const int CastlePages = 10;

	static partial void WireSocialScreens()
	{
		WireCommunity(ScreenPrefab<UIPanel_Community>());
		WireGuildMember(ScreenPrefab<UIPanel_Guild_Info>());
		// The foundation's background list: its items are the background choices.
		ScreenPrefab<UIPanel_Guild>().GetComponent<UIGuild_Foundation>().Prefab_GuildMarkIconBack.GetComponent<UIItem_GuildMark>().IsBackIcon = true;
		// The siege's castle choice: a checkbox for each page, sending its page's choice, and the
		// picture of the page shown.
		UIPanel_Guild_SelectCastle castles = ScreenPrefab<UIPanel_Guild_SelectCastle>();
		castles.m_List_checkbox_Page.Clear();
		for (int page = 0; page < CastlePages; page++)
		{
			string choice = "OnClick_Button_Page_" + (page + 1);
			UICheckbox pageBox = castles.transform.Find(choice).GetComponent<UICheckbox>();
			pageBox.eventReceiver = castles.gameObject;
			pageBox.functionName = choice;
			pageBox.startsChecked = false;
			castles.m_List_checkbox_Page.Add(pageBox);
			castles.m_Sprite_PageButton_Activate[page] = castles.transform.Find("Sprite_PageButton_Activate_" + page).gameObject;
		}
		// The guild dungeon's floor, a part of its own, which the floors' list is made from; the
		// floors' show is a fade and scale, which ends after the floors are made.
		Component floors = PatchSceneInitializer.PanelPrefab(typeof(UIPanel_GuildDungeonFloors));
		floors.GetComponent<UIShowHidePanelAlphaScale>();
		System.Type floorType = typeof(UIPanel_GuildDungeonFloors).Assembly.GetType("UINode_GuildDungeonFloor");
		GameObject floor = (GameObject)Resources.Load("Prefabs/UI/Item/" + floorType.Name, typeof(GameObject));
		floor.GetComponent(floorType);
		typeof(UIPanel_GuildDungeonFloors).GetField("prefabFloor", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(floors, floor);
		// The hall of heroes' rankers, each row with its vote ranking badge, and the user's own rank.
		UIPanel_HallOfHeroes hallOfHeroes = ScreenPrefab<UIPanel_HallOfHeroes>();
		ListItem<UIItem_HallOfHeroes_Ranking>(hallOfHeroes.DragPanel_Ranking.gameObject);
		hallOfHeroes.MyRanking.IsMyRank = true;
	}

	/// <summary>
	/// The friends screen: its tabs (messenger friends, invites, game friends, requests, link
	/// invites), each sending its choice to the screen, and each tab's content, hidden until its tab
	/// shows it: the lists of messenger friends in the game, of friends to invite and of game
	/// friends, each made from its row item; the requests and recommended users, and the name
	/// search's field.
	/// </summary>
	static void WireCommunity(UIPanel_Community community)
	{
		UICheckbox[] tabs = { community.Button_kakaoFriends, community.Button_kakaoFriendsInvite, community.Button_GameFriends, community.Button_GameFriendsRequest, community.Button_kakaoFriendsLinkInvite };
		string[] choices = { "OnClick_Button_kakaoFriends", "OnClick_Button_kakaoFriendsInvite", "OnClick_Button_GameFriends", "OnClick_Button_GameFriendsRequest", "OnClick_Button_kakaoFriendsLinkInvite" };
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			tabs[tab].eventReceiver = community.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = community.transform;
		}
		foreach (GameObject content in new[] { community.KakaoFriends, community.KakaoFriendsInvite, community.GameFriends, community.GameFriendsRequest, community.KakaoFriendsLinkInvite })
		{
			content.SetActive(false);
		}
		community.GetComponent<UIShowHidePanelAlphaScale>();

		UIGrid_Kakao_Friend kakaoFriends = community.KakaoFriends.GetComponent<UIGrid_Kakao_Friend>();
		FriendList<UIButton_kakao_Friend>(kakaoFriends.Grid);
		UIGrid_Kakao_InviteList invites = community.KakaoFriendsInvite.GetComponent<UIGrid_Kakao_InviteList>();
		FriendList<UIButton_Kakao_Invite>(invites.Grid);
		UIGrid_FriendList gameFriends = community.GameFriends.GetComponent<UIGrid_FriendList>();
		WireSmallHeroIcon(FriendList<UIButtonGameFriendEvent>(gameFriends.Grid).heroIcon);

		UIGrid_FriendRequest requests = community.GameFriendsRequest.GetComponent<UIGrid_FriendRequest>();
		requests.AcceptPrefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIButtonFriendWaitAcceptEvent).Name, typeof(GameObject));
		WireSmallHeroIcon(requests.AcceptPrefab.GetComponent<UIButtonFriendWaitAcceptEvent>().heroIcon);
		requests.RecommandPrefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIButtonFriendRecommandEvent).Name, typeof(GameObject));
		WireSmallHeroIcon(requests.RecommandPrefab.GetComponent<UIButtonFriendRecommandEvent>().heroIcon);
		// The sent requests' list, made from its row item.
		WireSmallHeroIcon(ListItem<UIItem_FriendSendedRequest>(ScreenPrefab<UIPanel_FriendSendedRequestList>().DragPanel).heroIcon);
		// The search's name field: typing goes to the label the search reads; its buttons: the
		// search, the sent requests and the recommended users' refresh.
		requests.Serch_Name.GetComponent<UIInput>().label = requests.Serch_Name;
		foreach (string handler in new[] { "On_Button_Regster", "On_Button_SendedRequest", "On_Button_Recommand_Refresh" })
		{
			UIButtonMessage button = requests.transform.Find(handler).GetComponent<UIButtonMessage>();
			button.target = requests.gameObject;
			button.functionName = handler;
		}
	}

	/// <summary>
	/// A friends list on the scroll panel its grid stands in, made from its row item, the rows
	/// under the grid.
	/// </summary>
	static T FriendList<T>(GameObject grid) where T : Component
	{
		T item = ListItem<T>(NGUITools.FindInParents<UIPanel>(grid).gameObject);
		// The rows are the grid's only children (the list's updates go through them all).
		UIDraggablePanel2 list = grid.GetComponent<UIDraggablePanel2>();
		if (list.ItemRoot != grid.transform)
		{
			Object.DestroyImmediate(list.ItemRoot.gameObject, true);
			list.ItemRoot = grid.transform;
		}
		return item;
	}

	/// <summary>
	/// A row's small hero icon, with its class stars.
	/// </summary>
	static void WireSmallHeroIcon(GameObject heroIcon)
	{
		WireStars(heroIcon.GetComponent<UIHeroIcon_Small>().ClassIcon.GetComponent<UIClassIcon>());
	}

	/// <summary>
	/// The member's guild screen's members tab (by contribution, by attendance, the join
	/// requests) and its shop's tabs (period, quantity, special and master goods), each sending
	/// its choice to its part; the members' and the management's lists, made from the member item,
	/// and the shop's item.
	/// </summary>
	static void WireGuildMember(UIPanel_Guild_Info guild)
	{
		UIGuild_Member_Renewal members = guild.transform.Find(typeof(UIGuild_Member_Renewal).Name).GetComponent<UIGuild_Member_Renewal>();
		WireTabs(members, "m_Tabs", new[] { "OnTab_Total_Score", "OnTab_Attendence_Score", "OnTab_Join_Waiting" });
		WireSmallHeroIcon(ListItem<UIItem_GuildInfo_User>(PrivateField<UIDraggablePanel2>(members, "m_DraggablePanel").gameObject).heroIcon.gameObject);
		UIGuild_Manager_Renewal manager = guild.transform.Find(typeof(UIGuild_Manager_Renewal).Name).GetComponent<UIGuild_Manager_Renewal>();
		ListItem<UIItem_GuildInfo_User>(PrivateField<UIDraggablePanel2>(manager, "m_DraggablePanel_Member").gameObject);

		UIGuild_Shop_Renewal shop = guild.transform.Find(typeof(UIGuild_Shop_Renewal).Name).GetComponent<UIGuild_Shop_Renewal>();
		WireTabs(shop, "m_Tabs", new[] { "OnTab_PeroidProduct", "OnTab_QuentityProduct", "OnTab_SpecialProduct", "OnTab_MasterProduct" });
		typeof(UIGuild_Shop_Renewal).GetField("m_PrefabGuildShopItem", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(shop, Resources.Load("Prefabs/UI/Item/" + typeof(UIItem_GuildShop).Name, typeof(GameObject)));
	}

	/// <summary>
	/// A part's private array of tabs (which the scene's serializer fills), one choice, each the
	/// child named by its handler, sending its choice to the part.
	/// </summary>
	static void WireTabs(MonoBehaviour part, string field, string[] choices)
	{
		UICheckbox[] tabs = new UICheckbox[choices.Length];
		for (int tab = 0; tab < choices.Length; tab++)
		{
			tabs[tab] = part.transform.Find(choices[tab]).GetComponent<UICheckbox>();
			tabs[tab].eventReceiver = part.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = part.transform;
		}
		part.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(part, tabs);
	}

	static T PrivateField<T>(MonoBehaviour holder, string field) where T : class
	{
		return holder.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(holder) as T;
	}
}
