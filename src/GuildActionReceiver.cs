/*
 * Queues clan activity messages and applies them later in one pass. It updates guild state held by
 * GuildManager and raises one-shot flags that UI code polls and clears. AddAction only stores a
 * body. ProcessAction walks the queue in arrival order and switches on body.a. Per activity type
 * it parses the string fields b to e and writes guild points, the member list, shop arrangements,
 * purchase requests or siege info. Some siege messages show popups or refresh open panels
 * directly. The flags in m_actions and the two boss booleans stay set until ResetAction,
 * ResetBossKill or ResetBossPass consumes them.
 */
using System;
using static ChattingManager.chat_msg;

public class GuildActionReceiver
{
	/// <summary>
	/// Each member indexes m_actions, and MAX sizes that array, so a member added before MAX gets
	/// its own flag slot automatically.
	/// </summary>
	public enum E_Type
	{
		OnLobbyClanReadRefresh		= 0,
		OnLobbyClanBuffRRefresh		= 1,
		
		OnClanUIClanReadRefresh		= 2,
		OnClanUIClannerReadAll		= 3,
		OnClanUIClanBossRRefresh	= 4,
		
		OnClanShopUIClanShopArrangeRefresh	= 5,
		
		OnClanApplicationUser				= 6,
		OnClanMissionClearReadRefresh		= 7,
		
		MAX
	}
	
	private static GuildActionReceiver			_instance;	
	/// <summary>
	/// Created lazily on the first read of this property; every caller shares the one instance and
	/// therefore the same queue and flags.
	/// </summary>
	public static GuildActionReceiver instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = new GuildActionReceiver();
			}
			return _instance;
		}
	}	
	/// <summary>
	/// Pending bodies. AddAction fills this list and ProcessAction empties it.
	/// </summary>
	private System.Collections.Generic.List<clan_action_body> m_received_actions = new System.Collections.Generic.List<clan_action_body>();
	/// <summary>
	/// One flag per E_Type. ProcessAction sets a flag to true, and only ResetAction sets it back to
	/// false.
	/// </summary>
	private bool[] m_actions = new bool[ (int)E_Type.MAX ];
	/// <summary>
	/// Set when a clan boss clear arrives and consumed by ResetBossKill.
	/// </summary>
	private bool m_isBossKill;
	/// <summary>
	/// Set when a clan raid completion arrives and consumed by ResetBossPass.
	/// </summary>
	private bool m_isBossPass;
	
	/// <summary>
	/// Only appends the body. No guild state or flag changes until ProcessAction runs.
	/// </summary>
	public void AddAction(clan_action_body action_body)
	{
		m_received_actions.Add(action_body);
	}
	
	/// <summary>
	/// Applies every queued body in order, then clears the queue. Inside a case, a break (even
	/// within a try) leaves the whole outer switch, so the remaining steps of that case are
	/// skipped.
	/// </summary>
	public void ProcessAction()
	{		
		// AddAction must not run while this loop is iterating, because List enumeration throws
		// when the list changes underneath it.
		foreach(clan_action_body body in m_received_actions)
		{
			switch(body.a)
			{
			case (int)ClanActivityType.SHOP_ARRANGE:
			{
				try
				{
					// The refresh flag is raised before any parsing, so the shop UI refreshes even
					// when the body is later skipped.
					m_actions[(int)E_Type.OnClanShopUIClanShopArrangeRefresh] = true;
					
					string t_strShopType = body.c;
					int t_iArrangeIndex = 0;
					string t_strCharacterName = body.b;
					// A non-numeric index in d, or an actor in b equal to the local player's
					// nickname, ends this case without touching any arrangement.
					if (!int.TryParse(body.d, out t_iArrangeIndex))
						break;
					if (t_strCharacterName.Equals(Player_Info.instance.NicName))
						break;
					
					// Only "ExpireCount" and "Special" arrangements change here. Any other shop
					// type in c leaves the arrangement untouched.
					switch (t_strShopType)
					{
						case "ExpireCount":
						{
							var arrange = GuildManager.instance.FindClanShopArrange(new System.Collections.Generic.KeyValuePair<string, int>(t_strShopType, t_iArrangeIndex));
							if (arrange == null)
								break;
							
							// Decrement clamped at zero: a count of 1 becomes 0, and a count of 0
							// stays 0.
							arrange.item_cnt = (int)UnityEngine.Mathf.Max(0, (arrange.item_cnt - 1));
						}
						break;
						case "Special":
						{
							var arrange = GuildManager.instance.FindClanShopArrange(new System.Collections.Generic.KeyValuePair<string, int>(t_strShopType, t_iArrangeIndex));
							if (arrange == null)
								break;
							
							arrange.item_cnt = (int)UnityEngine.Mathf.Max(0, (arrange.item_cnt - 1));
						}
						break;
					}
				}
				catch
				{
				}
				break;
			}
			// Raises both the boss and the shop refresh flags plus the boss-kill flag, then takes
			// the guild point from d. When d does not parse, the break skips the clan reward mail
			// coroutine as well.
			case (int)ClanActivityType.CLAER_CLAN_BOSS: // egg count 변경(clan_point update) //클랜보스 클리어시 우편
			{
				m_actions[(int)E_Type.OnClanUIClanBossRRefresh] = true;
				m_actions[(int)E_Type.OnClanShopUIClanShopArrangeRefresh] = true;
				
				m_isBossKill = true;
				
				{
					ulong var;
					if( ulong.TryParse( body.d, out var ) == false ) { break; }					
					GuildManager.instance.MyGuildInfo.guild_Point = var;
				}				
				
				RootScript.StartRootCoroutine( MailManager.instance.Coroutine_P_MAILBOX_CLAN_REWARD_C() );
			}			
			break;
			// The point for this type comes from field e, not d.
			case (int)ClanActivityType.ALLOCATE_CLAN_BOSS: // 클래스 보스 분배
			{
				m_actions[(int)E_Type.OnClanUIClanBossRRefresh] = true;
				
				ulong var;
				if( ulong.TryParse( body.e, out var ) == false ) { break; }
				GuildManager.instance.MyGuildInfo.guild_Point = var;
			}
			break;
			// Takes the guild point from d when it parses. Attendance is then counted only for
			// other members, and only when c parses as a date.
			case (int)ClanActivityType.ATTEND_CHECK: // egg count 변경(clan_point update)
			{
				try
				{
                    ulong var_point = 0; // 클랜 포인트
                    if( ulong.TryParse( body.d, out var_point) == true)
                    {
                        GuildManager.instance.MyGuildInfo.guild_Point = var_point;
                    }

                    string attend_nick_name = body.b;   // 출석자 닉네임
                    DateTime attend_date;   // 출석일
                   
                    if ( attend_nick_name != Player_Info.instance.NicName)
                    {
                        if (DateTime.TryParse( body.c, out attend_date) == true)
                        {                           
                            // Dates are compared by calendar day. Example: stored day X with count
                            // 5 and a message for X+1 give prev_attend_cnt 5 and attend_cnt 1. A
                            // second message for X+1 then raises attend_cnt to 2.
                            if(GuildManager.instance.MyGuildInfo.attend_date.Date != attend_date.Date)
                            {
                                GuildManager.instance.MyGuildInfo.prev_attend_date = GuildManager.instance.MyGuildInfo.attend_date.Date;
                                GuildManager.instance.MyGuildInfo.prev_attend_cnt = GuildManager.instance.MyGuildInfo.attend_cnt;

                                GuildManager.instance.MyGuildInfo.attend_date = attend_date.Date;
                                GuildManager.instance.MyGuildInfo.attend_cnt = 1;
                                
                                // 새로운 날짜의 첫 접속자 (새로운 접속자수 + 마지막 접속자 날짜) 
                            }
                            else
                            {
                                ++GuildManager.instance.MyGuildInfo.attend_cnt;
                                // 새로운 접속자
                            }
                        }
                    }                    
				}
				catch
				{
				}
			}
			break;
			case (int)ClanActivityType.CLAN_NOTICE: // 클랜
			{
				// 클랜 공지
				foreach( GuildUserinfo info in GuildManager.instance.GuildUserinfoList )
				{
					// Only the first member whose nickname equals b gets the notice text from c,
					// and no flag is raised.
					if ( info.nick_name == body.b )
					{
						info.message = body.c;
						break;
					}
				}
			}
			break;
			case (int)ClanActivityType.OUT_CLANER: // 본인 그냥 탈퇴시 서버에서 패킷 발생. 
			{ 
				m_actions[(int)E_Type.OnClanUIClannerReadAll] = true;
			}
			break;
			case (int)ClanActivityType.OUT_CLANER_BY_MASTER:
			{
				foreach( GuildUserinfo info in GuildManager.instance.GuildUserinfoList )
				{
					// The break right after Remove stops the enumeration before it can advance
					// over the modified list, which would otherwise throw.
					if ( info.nick_name == body.b )
					{
						GuildManager.instance.GuildUserinfoList.Remove(info);
						break;
					}
				}
			}
			break;
			case (int)ClanActivityType.OUT_CLANER_BY_MINI_MASTER:
			{
				// Field c names the removed member. If that is the local player, only the lobby
				// refresh flag is raised. Otherwise the first matching entry is dropped from the
				// member list.
				if( body.c == Player_Info.instance.NicName )
				{
					// 내가 쫓겨난 사람이다.
					m_actions[(int)E_Type.OnLobbyClanReadRefresh] = true;
				}
				else
				{
					foreach( GuildUserinfo info in GuildManager.instance.GuildUserinfoList )
					{
						if ( info.nick_name == body.c )
						{
							GuildManager.instance.GuildUserinfoList.Remove(info);
							break;
						}
					}
				}
			}
			break;
			case (int)ClanActivityType.VISIT_QUEST_V2:
			{
				m_actions[(int)E_Type.OnClanUIClanReadRefresh] = true;
				m_actions[(int)E_Type.OnClanUIClannerReadAll] = true;
			}
			break;
			case (int)ClanActivityType.VISIT_AD:
			{
				m_actions[(int)E_Type.OnClanUIClannerReadAll] = true;
			}
			break;
			// The point for this type comes from field c.
			case (int)ClanActivityType.GUILD_POINT: // egg count 변경(clan_point update)
			{
				m_actions[(int)E_Type.OnClanUIClanReadRefresh] = true;
				
				ulong var;
				if( ulong.TryParse( body.c, out var ) == false ) { break; }					
				GuildManager.instance.MyGuildInfo.guild_Point = var;
			}
			break;	
			// egg count 변경(clan_point update)
			case (int)ClanActivityType.GUILD_BUILDING_FOODSHELF:
			{
				m_actions[(int)E_Type.OnLobbyClanBuffRRefresh] = true;
				
				ulong var;
				if( ulong.TryParse( body.d, out var ) == false ) { break; }
				GuildManager.instance.MyGuildInfo.guild_Point = var;
			}
			break;
			// Steps run in this order: raise the flag, skip if the local player is the executor,
			// skip on a bad index in d, take the point from e when it parses, then require a shop
			// item definition for the type and index. If no definition is found, nothing else
			// changes.
			case (int)ClanActivityType.GUILD_SHOP_ARRANGE: // egg count 변경(clan_point update)
			{
				try
				{
					m_actions[(int)E_Type.OnClanShopUIClanShopArrangeRefresh] = true;
					
					string t_strExecuter = body.b;
					string t_strShopType = body.c;
					int t_iShopIndex = 0;
					ulong t_ulPoint = 0;
					if (t_strExecuter.Equals(Player_Info.instance.NicName))
						break;
					if (!int.TryParse(body.d, out t_iShopIndex))
						break;	
					if (ulong.TryParse(body.e, out t_ulPoint))
						GuildManager.instance.MyGuildInfo.guild_Point = t_ulPoint;
					
					GuildShopItem shopItem = GuildManager.instance.FindGuildShopItem(t_strShopType, t_iShopIndex);
					if (shopItem == null)
						break;
					
					// Switching on a string requires these shopType labels to be compile-time
					// constants.
					switch (t_strShopType)
					{
						case GuildShopItem.shopType.ExpireTime:
						{
							var arrange = GuildManager.instance.FindClanShopArrange(new System.Collections.Generic.KeyValuePair<string, int>(t_strShopType, t_iShopIndex));
							if (arrange == null)
							{
								// A new time-based arrangement starts with the item's full
								// ArrangePeriod as its remaining seconds.
								var newInfo = new clan_shop_arrange() {
									shop_type = t_strShopType,
									shop_index = t_iShopIndex,
									remain_sec = (int)shopItem.ArrangePeriod,
									expire_type = shopItem.ArrangeType
								};
								GuildManager.instance.AddClanShopArrange(newInfo);
							}
							else
							{
								// An existing arrangement is extended. For example, remain_sec 100
								// plus an ArrangePeriod of 3600 writes 3700, and Refresh is then
								// called on it.
								arrange.ClanShopArrange.remain_sec = (int)arrange.remain_sec + (int)shopItem.ArrangePeriod;
								arrange.Refresh();
							}
						}
						break;
						case GuildShopItem.shopType.ExpireCount:
						{
							var arrange = GuildManager.instance.FindClanShopArrange(new System.Collections.Generic.KeyValuePair<string, int>(t_strShopType, t_iShopIndex));
							if (arrange == null)
							{
								var newInfo = new clan_shop_arrange() {
									shop_type = t_strShopType,
									shop_index = t_iShopIndex,
									item_cnt = (int)shopItem.ArrangeCount,
									expire_type = shopItem.ArrangeType
								};
								GuildManager.instance.AddClanShopArrange(newInfo);
							}
							else
							{
								// Count-based arrangements stack: an existing item_cnt of 2 with
								// an ArrangeCount of 5 becomes 7.
								arrange.ClanShopArrange.item_cnt += (int)shopItem.ArrangeCount;
							}
						}
						break;
						case GuildShopItem.shopType.Special:
						{
							var arrange = GuildManager.instance.FindClanShopArrange(new System.Collections.Generic.KeyValuePair<string, int>(t_strShopType, t_iShopIndex));
							if (arrange == null)
							{
								var newInfo = new clan_shop_arrange() {
									shop_type = t_strShopType,
									shop_index = t_iShopIndex,
									item_cnt = (int)shopItem.ArrangeCount,
									expire_type = shopItem.ArrangeType
								};
								GuildManager.instance.AddClanShopArrange(newInfo);
							}
							else
							{
								arrange.ClanShopArrange.item_cnt += (int)shopItem.ArrangeCount;
							}
						}
						break;
					}
					
					// After an arrangement is made, the pending purchase request count for this
					// item drops to 0. The local player's own request marker is cleared if it
					// points at the same item.
					var requestedShop = GuildManager.instance.FindGuildShopPurchaseRequestInfo(t_strShopType, t_iShopIndex);
					if (requestedShop != null)
						requestedShop.RequestCount = 0;
					
					if (GuildManager.instance.MyGuildShopRequestShopType == t_strShopType && GuildManager.instance.MyGuildShopRequestShopIndex == t_iShopIndex)
					{
						GuildManager.instance.MyGuildShopRequestShopType = string.Empty;
						GuildManager.instance.MyGuildShopRequestShopIndex = 0;
					}
				}
				catch
				{
				}
			}
			break;
			
			case (int)ClanActivityType.BONUS_FOODSHELF:
			{
				m_actions[(int)E_Type.OnClanUIClanReadRefresh] = true;
			}
			break;
			
			case (int)ClanActivityType.GUILD_BUILDING_LUMBER_MILL:
			{
				m_actions[(int)E_Type.OnClanUIClannerReadAll] = true;
			}
			break;
			
			// Only raises the application flag; the body's fields are not read.
			case (int)ClanActivityType.A_REQUEST_CLAN:
			{
				m_actions[(int)E_Type.OnClanApplicationUser] = true;
			}
			break;
			
			case (int)ClanActivityType.CLEAR_CLAN_MISSION:
			{
				m_actions[(int)E_Type.OnClanMissionClearReadRefresh] = true;
				
				ulong var;
				if( ulong.TryParse( body.d, out var ) == false ) { break; }					
				GuildManager.instance.MyGuildInfo.guild_Point = var;
			}
			break;
			
			case (int)ClanActivityType.GUILD_POINT_EXCHANGE:
			{
				ulong var;
				if( ulong.TryParse( body.b, out var ) == false ) { break; }					
				GuildManager.instance.MyGuildInfo.guild_Point = var;
			}
			break;
			
			// The name and the point are applied together, and only when c parses as an int.
			case (int)ClanActivityType.UPDATE_GUILD_INFO:
			{
				string guildName = body.b;

				int iBH = 0;
				if(int.TryParse(body.c, out iBH))
				{
					GuildManager.instance.guildBaseInfo.guild_name = guildName;
					GuildManager.instance.MyGuildInfo.guild_name = guildName;
					// This cast runs unchecked by default, so a parsed value of -1 becomes
					// 4294967295.
					GuildManager.instance.MyGuildInfo.guild_Point = (uint)iBH;

					if(PanelRoot.Contains<UIPanel_Guild_Info>() && null != UIGuild_MyGuild_Renewal.current)
						UIGuild_MyGuild_Renewal.current.RefreshGuildInfo();
				}
			}
			break;
			
			// Raises the boss and shop refresh flags and the boss-pass flag. The guild point is
			// left unchanged here.
			case (int)ClanActivityType.COMPLETE_CLAN_RAID:
			{
				m_actions[(int)E_Type.OnClanUIClanBossRRefresh] = true;
				m_actions[(int)E_Type.OnClanShopUIClanShopArrangeRefresh] = true;
	
				ulong var;
				if( ulong.TryParse( body.d, out var ) == true )	{					
				}
				
				m_isBossPass = true;
			}
			break;
			
			// Inserts or updates the request for the item identified by type c and index d, using
			// the count from e. A body with either number unparseable is ignored.
			case (int)ClanActivityType.GUILD_SHOP_PURCHASE_REQUEST:
			{
				
				string t_strShopType = body.c;
				int t_iShopIndex = 0;
				int t_iRequestCount = 0;
				if (!int.TryParse(body.d, out t_iShopIndex))
					break;
				if (!int.TryParse(body.e, out t_iRequestCount))
					break;
				
				
				var requestInfo = GuildManager.instance.FindGuildShopPurchaseRequestInfo(t_strShopType, t_iShopIndex);
				if (requestInfo != null)
					requestInfo.RequestCount = t_iRequestCount;
				else
				{
					requestInfo = new GuildShopPurchaseRequestInfo();
					requestInfo.ShopType = t_strShopType;
					requestInfo.ShopIndex = t_iShopIndex;
					requestInfo.RequestCount = t_iRequestCount;
					GuildManager.instance.GuildShopPurchaseRequestInfo.Add(requestInfo);
				}
			}
			break;
			
			// The point is updated only when d parses, but the boss refresh flag is raised either
			// way.
			case (int)ClanActivityType.COMPLETE_GUILD_SIEGE: // 요새 점령 완료
			{
				ulong var;
				if( ulong.TryParse( body.d, out var ) == true ) {					
					GuildManager.instance.MyGuildInfo.guild_Point = var;
				}
				
				m_actions[(int)E_Type.OnClanUIClanBossRRefresh] = true;
			}
			break;
			
			case (int)ClanActivityType.DECLARE_GUILD_SIEGE: // 요새 선포
			{
				// 선포했다는 메세지.
				int t_iCastleNo = 0;
				// The castle number is stored only when c parses, yet c is still formatted into
				// the popup text below.
				if (int.TryParse(body.c, out t_iCastleNo) == true)
					GuildManager.instance.GuildSiegeBattleInfo.iCastleNo = t_iCastleNo;
				
				// Popups appear only while the "Character_select" scene is loaded. The panel
				// refresh that follows runs in any scene.
				if (UnityEngine.Application.loadedLevelName == "Character_select")
				{
					// The player who issued the declaration gets the master message and completes
					// the declaration flow. Other members get a message built from b and c.
					if (PanelRoot.Get<UIPanel_UnderDungeon_Reward_Info>().IsDeclaration == true)
					{	// 중원 선포창에서 온 경우
						string str = string.Format(LocaleString.Find("siege.Notice.SiegeDecl_GuildMaster"), body.c);
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(str);
						PanelRoot.Get<UIPanel_UnderDungeon_Reward_Info>().OnDeclarationComplete();
					}					
					else
					{	// 일반 클랜원에게 들어온 경우
						string str = string.Format(LocaleString.Find("siege.Notice.Popup.SiegeDecl"), body.b, body.c);
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(str);
					}
				}
				
				// Refreshes the guild info panel when it is present. Only if it is absent does the
				// castle selection panel reload its siege info.
				if (PanelRoot.Contains<UIPanel_Guild_Info>() == true)
				{
					if (null != UIGuild_MyGuild_Renewal.current)
					{
						UIGuild_MyGuild_Renewal.current.Refresh_GuildContentInfo();
					}
				}
				else if (PanelRoot.Contains<UIPanel_Guild_SelectCastle>() == true)
				{
					RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Guild_SelectCastle>().Coroutine_RefreshSiegeInfo());
				}
			}
				break;
			
			// Only the siege score from e is stored, and nothing is stored when e does not parse.
			case (int)ClanActivityType.COMPLETE_GUILD_SIEGE_STAGE: // 스테이지 점령 완료
			{
				int t_iScore = 0;
				if (int.TryParse( body.e, out t_iScore ) == true)
					GuildManager.instance.GuildSiegeBattleInfo.iGuild_SiegeScore = t_iScore;
			}
				break;
			
			// Shows the success popup with b, then refreshes whichever guild or siege panels are
			// open, all only in the "Character_select" scene.
			case (int)ClanActivityType.S_COMPLETE_GUILD_SIEGE: // 성공
			{
				if (UnityEngine.Application.loadedLevelName == "Character_select")
				{
					string str = string.Format(LocaleString.Find("siege.Notice.Popup.SiegeS"), body.b);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(str);

						// 배경엔 스테이지 재화면	
					if (PanelRoot.Contains<UIPanel_Guild_Info>() == true)
					{
						if (null != UIGuild_MyGuild_Renewal.current)
						{
							UIGuild_MyGuild_Renewal.current.Refresh_GuildContentInfo();		// Siege Info list 갱신
						}
					}
					else
					{
						if (PanelRoot.Contains<UIPanel_Guild_SelectCastle>() == true)
							RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Guild_SelectCastle>().Coroutine_RefreshSiegeInfo());
					
						if (PanelRoot.Contains<UIPanel_Guild_SiegeBattle>() == true)
						{
							PanelRoot.Get<UIPanel_Guild_SiegeBattle>().ReFreshStageList();		// 스테이지 리스트 갱신
							RootScript.StartRootCoroutine( PanelRoot.Get<UIPanel_GuildSiegeBattle_Info>().UpdateSiegeBattleInfo() );	// 스테이지 정보 갱신(참여 횟수)
						
							// When the auto battle message is present, auto play is switched off
							// and released, and any siege battle message is hidden.
							if (PanelRoot.Contains<UIPanel_Message_AutoBattle>() == true)
							{
								GameOption.enableAutoGame = false;
								PanelRoot.Get<UIPanel_Message_AutoBattle>().autoRelese();
								if (PanelRoot.Contains<UIPanel_Message_SiegeBattle>() == true)
									PanelRoot.Hide<UIPanel_Message_SiegeBattle>();
							}
						}
					}
				}
			}
			break;
				
			// The failure popup refreshes only the guild info panel, not the castle or stage
			// panels.
			case (int)ClanActivityType.F_COMPLETE_GUILD_SIEGE: // 실패
			{
				if (UnityEngine.Application.loadedLevelName == "Character_select")
				{
					string str = string.Format(LocaleString.Find("siege.Notice.Popup.SiegeF"), body.b);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(str);

					if (PanelRoot.Contains<UIPanel_Guild_Info>() == true)
					{
						if (null != UIGuild_MyGuild_Renewal.current)
							UIGuild_MyGuild_Renewal.current.Refresh_GuildContentInfo();
					}
				}
			}
			break;
			// Follows the success branch except for the text key and the auto battle handling,
			// which is not done here.
			case (int)ClanActivityType.FS_COMPLETE_GUILD_SIEGE: // 성공, 실패 결과(명예의 전당 000)
			{
				if (UnityEngine.Application.loadedLevelName == "Character_select")
				{
					string str = string.Format(LocaleString.Find("siege.Notice.Popup.SiegeFS"), body.b);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(str);
					
					// 배경엔 스테이지 재화면	
					if (PanelRoot.Contains<UIPanel_Guild_Info>() == true)
					{
						if (null != UIGuild_MyGuild_Renewal.current)
						{
							UIGuild_MyGuild_Renewal.current.Refresh_GuildContentInfo();
						}
					}
					else
					{
						if (PanelRoot.Contains<UIPanel_Guild_SelectCastle>() == true)
							RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Guild_SelectCastle>().Coroutine_RefreshSiegeInfo());
						
						if (PanelRoot.Contains<UIPanel_Guild_SiegeBattle>() == true)
						{
							PanelRoot.Get<UIPanel_Guild_SiegeBattle>().ReFreshStageList();		// 스테이지 리스트 갱신
							RootScript.StartRootCoroutine( PanelRoot.Get<UIPanel_GuildSiegeBattle_Info>().UpdateSiegeBattleInfo() );	// 스테이지 정보 갱신(참여 횟수)
						}
					}
				}
			}
			break;
			}
		}
		// Runs only after the loop finishes. If a case throws outside its try block, the queue is
		// not cleared, and the same bodies are applied again on the next call.
		m_received_actions.Clear();
	}
	
	/// <summary>
	/// Consuming read: returns true once per raised flag and clears it. A flag raised twice between
	/// calls still yields a single true.
	/// </summary>
	public bool ResetAction(E_Type eType)
	{
		if( m_actions[(int)eType] == true )
		{
			m_actions[(int)eType] = false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Reads the flag without clearing it, so a later ResetAction still reports it.
	/// </summary>
	public bool IsRecvAction(E_Type eType)
	{
		return m_actions[(int)eType];
	}
	
	/// <summary>
	/// Returns true and clears the flag only if a boss kill arrived since the last call.
	/// </summary>
	public bool ResetBossKill()
	{
		if( m_isBossKill == true )
		{
			m_isBossKill = false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns true and clears the flag only if a raid completion arrived since the last call.
	/// </summary>
	public bool ResetBossPass()
	{
		if( m_isBossPass == true )
		{
			m_isBossPass = false;
			return true;
		}
		return false;
	}
}
