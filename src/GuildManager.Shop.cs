/*
 * Handles the client side of the guild shop and a few other guild server calls. Each server
 * coroutine sends the user and guild numbers through an encrypted `Clan` web call and waits for
 * it. On a nonzero result it shows the error and stops; on success it updates local state. The
 * arranged-item map, keyed by shop type and shop index, is rebuilt by
 * `Coroutine_P_CLAN_SHOP_ARRANGE_R`, which then reloads the purchase-request list. The buy
 * coroutines then patch single entries with counts, loyalty, play coin and the next server
 * midnight. The lookup helpers read the arranged-item map, the three guild shop table records and
 * the purchase-request list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GuildManager
{
    ///시간 리프레시 체크
    public bool IsCanGuildShopRefresh()
    {
        // Uses local `DateTime.Now` against the last guild shop refresh. The gap must be strictly
        // more than 10 minutes, so exactly 10 minutes returns false and 10.5 minutes returns true.
        if ((DateTime.Now - last_refresh_time_guild_shop).TotalMinutes > 10d)
        {
            return true;
        }
        return false;
    }
    public ClanShopArrangeInfo FindClanShopArrange(KeyValuePair<string, int> in_key)
    {
        // A key matches only when both its shop type string and its shop index are equal. Callers
        // such as `Coroutine_P_CLAN_SHOP_ARRANGE_C` use the null result to decide whether to add a
        // new entry.
        if (_clan_shop_arrange_list.ContainsKey(in_key))
        {
            return _clan_shop_arrange_list[in_key];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 길드 상점 구매 가능 아이템 수.
    /// </summary>
    public int GetClanShopBuyableItemCount(string shop_type)
    {
        // Counts only entries whose arrangement has the given shop type. Any type other than the
        // three handled below yields 0, and so does an empty map.
        int result = 0;

        foreach (var item in _clan_shop_arrange_list.Values)
        {
            if (item.ClanShopArrange.shop_type == shop_type)
            {
                switch (shop_type)
                {
                    // Time-limited items count while the entry's `remain_sec` is above zero. An
                    // entry with 0 seconds left is not buyable.
                    case "ExpireTime":
                        if(item.remain_sec>0)
                        {
                            result++;
                        }
                        break;
                    case "ExpireCount":
                    // Count-limited and special items share one rule: they count while the entry's
                    // `item_cnt` is above zero.
                    case "Special":
                        if (item.item_cnt > 0)
                        {
                            result++;
                        }
                        break;
                }
            }
        }

        return result;
    }
    public void AddClanShopArrange(clan_shop_arrange shop_arrange)
    {
        ClanShopArrangeInfo new_clan_shop_arrange_info = new ClanShopArrangeInfo();
        new_clan_shop_arrange_info.ClanShopArrange = shop_arrange;
        // Adds without checking for an existing key. `Coroutine_P_CLAN_SHOP_ARRANGE_C` calls this
        // only after `FindClanShopArrange` returned null for the same type and index.
        _clan_shop_arrange_list.Add(
            new KeyValuePair<string, int>(shop_arrange.shop_type, shop_arrange.shop_index),
            new_clan_shop_arrange_info);
    }

    public GuildShopItem FindGuildShopItem(string shop_type, int shop_index)
    {
        // Scans the guild shop info table records with ids 1, 2 and 3 in order. A missing record
        // is skipped, and the first item whose type and index both match is returned.
        for (int i = 1; i <= 3; ++i)
        {
            Record_GuildShopInfo RecordGuildShopInfo = (Record_GuildShopInfo)GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", i);
            if (RecordGuildShopInfo != null)
            {
                for (int j = 0; j < RecordGuildShopInfo.GuildShopItemList.Length; ++j)
                {
                    GuildShopItem guildShopItem = RecordGuildShopInfo.GuildShopItemList[j];
                    if (guildShopItem.ShopType == shop_type && guildShopItem.Index == shop_index)
                    {
                        return guildShopItem;
                    }
                }
            }
        }

        return null;
    }

    public GuildShopPurchaseRequestInfo FindGuildShopPurchaseRequestInfo(string shop_type, int shop_index)
    {
        // Linear search of the purchase-request list. The type is compared with `Equals`, and the
        // first entry matching both type and index wins.
        for (int i = 0; i < m_GuildShopPurchaseRequestInfo.Count; ++i)
        {
            if (m_GuildShopPurchaseRequestInfo[i].ShopType.Equals(shop_type) && m_GuildShopPurchaseRequestInfo[i].ShopIndex == shop_index)
            {
                return m_GuildShopPurchaseRequestInfo[i];
            }
        }

        return null;
    }
    
    /// <summary>
    /// Loads the full arranged-item list for this user's guild and merges in the guild's purchase
    /// counts. It then chains into `Coroutine_GuildShopItemPurchaseRequestList`, so both lists are
    /// fresh when it finishes.
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_SHOP_ARRANGE_R()
    {
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_shop_arrange_r> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_arrange_r, i_clan_shop_arrange_r, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SHOP_ARRANGE_R,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,

            new i_clan_shop_arrange_r
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = GuildManager.instance.MyGuildInfo.guild_no
            }
        );

        yield return coroutine_block.coroutine;

        o_clan_shop_arrange_r output = coroutine_block.Value;


        // Any failure returns before the map is cleared, so the previous arranged items stay in
        // place.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // Result 250510002 ends the load silently, with no error popup. Every other
                // nonzero result goes through the common error handler.
                case 250510002:
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        // The map is cleared before the null check. When the server returns no infos, the map ends
        // up empty and the purchase-request list is not reloaded.
        _clan_shop_arrange_list.Clear();

        //길드 상점 아이템 정렬 목록.
        if (output.infos == null) yield break;


        var enumerator = output.infos.GetEnumerator();
        while (enumerator.MoveNext())
        {
            clan_shop_arrange server_arrange_info = enumerator.Current;
            ClanShopArrangeInfo arrange_info = new ClanShopArrangeInfo();

            //길드 구매 정보 리스트.
            if (output.o_purchaseList != null)
            {
                // For each arranged item, the matching purchase entry is found by type and index.
                // Its `purchase_cnt` replaces the item's `item_cnt` before the item is stored.
                for (int i = 0; i < output.o_purchaseList.Length; ++i)
                {
                    if (server_arrange_info.shop_type == output.o_purchaseList[i].shop_type
                        && server_arrange_info.shop_index == output.o_purchaseList[i].shop_index)
                    {
                        server_arrange_info.item_cnt = output.o_purchaseList[i].purchase_cnt;
                        {
                            // Builds midnight of the current server date; `NextTime` is the next
                            // midnight. For example, a server time of 15:30 gives 00:00 of the
                            // following day in `staminaLastBuyTime`.
                            DateTime StartTime = new DateTime(Player_Info.instance._serverDateTime.GetServerDateTime().Year,
                                                Player_Info.instance._serverDateTime.GetServerDateTime().Month,
                                                Player_Info.instance._serverDateTime.GetServerDateTime().Day,
                                                0, 0, 0);
                            DateTime NextTime = StartTime.AddDays(1);
                            staminaLastBuyTime = NextTime; 
                        }
                    }
                }
            }
            // The item is stored with its count already replaced, so later lookups see the
            // purchase count rather than the raw arranged value.
            arrange_info.ClanShopArrange = server_arrange_info;
            _clan_shop_arrange_list.Add(
                new KeyValuePair<string, int>(
                    server_arrange_info.shop_type,
                    server_arrange_info.shop_index),
                arrange_info);
        }

        yield return RootScript.StartRootCoroutine(Coroutine_GuildShopItemPurchaseRequestList());
    }

    /// <summary>
    /// Asks the server to arrange one shop item for the guild. It merges the server's first
    /// returned arrangement into the local map, updates guild points and runs the callback. The
    /// loading panel is hidden on both the error and success paths.
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_SHOP_ARRANGE_C(string shop_type, int shop_index, Action callback)
    {
        PanelRoot.Show<UIPanel_SyncLoading>();

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_shop_arrange_c> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_arrange_c, i_clan_shop_arrange_c, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SHOP_ARRANGE_C,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,

            new i_clan_shop_arrange_c
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = GuildManager.instance.MyGuildInfo.guild_no,
                i_shop_type = shop_type,
                i_shop_index = shop_index
            }
        );

        yield return coroutine_block.coroutine;
        o_clan_shop_arrange_c output = coroutine_block.Value;


        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);

            PanelRoot.Hide<UIPanel_SyncLoading>();
            yield break;
        }

        // Looks up the entry by the requested type and index to choose between adding a new entry
        // and replacing an existing one.
        ClanShopArrangeInfo arrangeInfo = instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
        if (arrangeInfo == null)
        {
            // Only `infos[0]` is used. The response is expected to hold the arrangement for the
            // requested item first.
            AddClanShopArrange(output.infos[0]);
        }
        else
        {
            switch (arrangeInfo.expire_type)
            {
                // For expire type "T", the old count is carried over and added to the server's
                // count. For example, a local `item_cnt` of 3 and a returned count of 5 give 8.
                case "T":
                    {
                        //기간 지난 아이템은 요청 수량 합산 포함.
                        long remainCnt = arrangeInfo.ClanShopArrange.item_cnt;

                        arrangeInfo.ClanShopArrange = output.infos[0];
                        arrangeInfo.ClanShopArrange.item_cnt += remainCnt;
                    }
                    break;
                default:
                    {
                        // Every other expire type takes the server's arrangement as is, dropping
                        // the old count.
                        arrangeInfo.ClanShopArrange = output.infos[0];
                    }
                    break;
            }
        }
        // The server returns the guild's remaining score after arranging, and that becomes the
        // local guild points.
        MyGuildInfo.guild_Point = output.o_cur_clan_score;

        if (callback != null)
        {
            callback();
        }

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    public IEnumerator Coroutine_P_CLAN_SHOP_BUY_DETAIL_U(string shop_type, int shop_index, Action callback = null)
    {
        // `serverReadOK` stays false for the whole call and is set true only at the end of the
        // success path. On failure it is left false.
        serverReadOK = false;
        PanelRoot.Show<UIPanel_SyncLoading>();
        
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_shop_buy_detail_u> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_buy_detail_u, i_clan_shop_buy_detail_u, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SHOP_BUY_DETAIL_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,

            new i_clan_shop_buy_detail_u
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = GuildManager.instance.MyGuildInfo.guild_no,
                i_shop_type = shop_type,
                i_shop_index = shop_index
            }
        );

        yield return coroutine_block.coroutine;
        o_clan_shop_buy_detail_u output = coroutine_block.Value;


        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // For result 250540004, the arranged list is reloaded and the open shop UI is
                // refreshed before the error is shown, so the screen matches the server.
                case 250540004:
                    yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());

                    if (UIGuild_Shop_Renewal.current != null)
                    {
                        UIGuild_Shop_Renewal.current.Refresh();
                    }

                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            // The loading panel is hidden on every error path before returning.
            PanelRoot.Hide<UIPanel_SyncLoading>();
            yield break;
        }

        // Checks mail after a successful purchase, using the flags true, false, false.
        yield return RootScript.StartRootCoroutine(
            MailManager.instance.Coroutine_MailCheck(
                true,
                false,
                false));

        GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
        if (guildUser != null)
        {
            guildUser.loyalty = (uint)output.o_cur_loyalty;
        }

        ClanShopArrangeInfo arrange_info = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
        if (arrange_info != null)
        {
            // The local count is raised by one on the client rather than taken from the server. A
            // count of 2 becomes 3.
            arrange_info.item_cnt = arrange_info.item_cnt + 1;
        }

        if (callback != null)
        {
            callback();
        }

        serverReadOK = true;
        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    /// <summary>
    /// Same flow as `Coroutine_P_CLAN_SHOP_BUY_DETAIL_U`, except that `serverReadOK` is not
    /// touched. The item count on success comes from the server.
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_SHOP_BUY_COUNT_U(string shop_type, int shop_index, Action callback = null)
    {
        PanelRoot.Show<UIPanel_SyncLoading>();

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_shop_buy_count_u> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_buy_count_u, i_clan_shop_buy_count_u, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SHOP_BUY_COUNT_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,

            new i_clan_shop_buy_count_u
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = GuildManager.instance.MyGuildInfo.guild_no,
                i_shop_type = shop_type,
                i_shop_index = shop_index
            }
        );

        yield return coroutine_block.coroutine;
        o_clan_shop_buy_count_u output = coroutine_block.Value;


        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case 250540004:
                    yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());

                    if (UIGuild_Shop_Renewal.current != null)
                    {
                        UIGuild_Shop_Renewal.current.Refresh();
                    }

                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            PanelRoot.Hide<UIPanel_SyncLoading>();
            yield break;
        }

        yield return RootScript.StartRootCoroutine(
            MailManager.instance.Coroutine_MailCheck(
                true,
                false,
                false));

        GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
        if (guildUser != null)
        {
            guildUser.loyalty = (uint)output.o_cur_loyalty;
        }

        ClanShopArrangeInfo arrange_info = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
        if (arrange_info != null)
        {
            // The entry's `item_cnt` is replaced with the server's remaining arrange count, so it
            // follows the server rather than a local decrement.
            arrange_info.item_cnt = output.o_arrange_remain_cnt;
        }

        if (callback != null)
        {
            callback();
        }

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    /// <summary>
    /// Buys a play-coin item. On success it stores the server's purchase count, resyncs the Mission
    /// play coin, moves `staminaLastBuyTime` to the next server midnight and updates loyalty.
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_SHOP_BUY_PLAYCOIN_U(string shop_type, int shop_index)
    {
        PanelRoot.Show<UIPanel_SyncLoading>();

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_shop_buy_playcoin_u> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_buy_playcoin_u, i_clan_shop_buy_playcoin_u, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SHOP_BUY_PLAYCOIN_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,

            new i_clan_shop_buy_playcoin_u
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = GuildManager.instance.MyGuildInfo.guild_no,
                i_shop_type = shop_type,
                i_shop_index = shop_index
            }
        );

        yield return coroutine_block.coroutine;
        o_clan_shop_buy_playcoin_u output = coroutine_block.Value;


        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // Unlike the other buy calls, this branch waits for the shop UI's
                // `Coroutine_RefreshGuildShopItem(1)` after reloading, instead of calling
                // `Refresh`.
                case 250530005: // 일일 구매 횟수 초과 (동기화)
                    yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());

                    if (UIGuild_Shop_Renewal.current != null)
                    {
                        yield return RootScript.StartRootCoroutine(UIGuild_Shop_Renewal.current.Coroutine_RefreshGuildShopItem(1));
                    }

                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            PanelRoot.Hide<UIPanel_SyncLoading>();
            yield break;
        }

        ClanShopArrangeInfo arrange_info = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
        // Stores the server's current purchase count for this item in the entry's `item_cnt`.
        arrange_info.item_cnt = output.o_cur_purchase_cnt;

        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
        // The Mission play coin gets the server's current amount and elapsed seconds, so its local
        // timer continues from the server state.
        playCoin.SetServerSyncInfo(output.o_cur_play_coin, output.o_passed_sec);
        DateTime StartTime = new DateTime(Player_Info.instance._serverDateTime.GetServerDateTime().Year,
                                              Player_Info.instance._serverDateTime.GetServerDateTime().Month,
                                              Player_Info.instance._serverDateTime.GetServerDateTime().Day,
                                              0, 0, 0);
        // Again the next midnight of the server date, such as 00:00 after a purchase at 15:30.
        DateTime NextTime = StartTime.AddDays(1);
        staminaLastBuyTime = NextTime;

        ClanShopArrangeInfo arrangeInfo = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
        arrangeInfo.item_cnt = output.o_cur_purchase_cnt;

        GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
        if (guildUser != null)
        {
            guildUser.loyalty = (uint)output.o_cur_loyalty;
        }

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    /// <summary>
    /// Buys a guild buff item. On success it reloads period functions through `ShopManager`,
    /// updates loyalty and stores the server's remaining buff seconds in the entry's arrangement.
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_SHOP_BUY_BUFF_C(string shop_type, int shop_index)
    {
        PanelRoot.Show<UIPanel_SyncLoading>();

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_shop_buy_buff_c> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_buy_buff_c, i_clan_shop_buy_buff_c, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SHOP_BUY_BUFF_C,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,

            new i_clan_shop_buy_buff_c
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = GuildManager.instance.MyGuildInfo.guild_no,
                i_shop_type = shop_type,
                i_shop_index = shop_index
            }
        );

        yield return coroutine_block.coroutine;
        o_clan_shop_buy_buff_c output = coroutine_block.Value;


        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case 250530005: // 일일 구매 횟수 초과 (동기화)
                    yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());

                    if (UIGuild_Shop_Renewal.current != null)
                    {
                        UIGuild_Shop_Renewal.current.Refresh();
                    }

                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            PanelRoot.Hide<UIPanel_SyncLoading>();
            yield break;
        }

        // The shop manager's period functions are reloaded before any local guild fields change.
        yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());

        GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
        if (guildUser != null)
        {
            guildUser.loyalty = (uint)output.o_cur_loyalty;
        }

        ClanShopArrangeInfo arrange_info = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
        if (arrange_info != null)
        {
            // The server's remaining seconds are written to the underlying arrangement's
            // `remain_sec`.
            arrange_info.ClanShopArrange.remain_sec = output.o_arrange_remain_sec;
            {
                DateTime StartTime = new DateTime(Player_Info.instance._serverDateTime.GetServerDateTime().Year,
                                      Player_Info.instance._serverDateTime.GetServerDateTime().Month,
                                      Player_Info.instance._serverDateTime.GetServerDateTime().Day,
                                      0, 0, 0);
                DateTime NextTime = StartTime.AddDays(1);
                staminaLastBuyTime = NextTime;
            }
        }

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    /// <summary>
    /// Replaces the guild's purchase-request list with the server's copy. It also records which
    /// item this user has requested.
    /// </summary>
    public IEnumerator Coroutine_GuildShopItemPurchaseRequestList()
    {
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_shop_pester_r> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_pester_r, i_clan_shop_pester_r, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SHOP_PESTER_R,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,

            new i_clan_shop_pester_r
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = GuildManager.instance.MyGuildInfo.guild_no
            }
        );

        yield return coroutine_block.coroutine;
        o_clan_shop_pester_r output = coroutine_block.Value;


        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The list is cleared only after a successful result, so a failed call leaves the old
        // requests in place.
        m_GuildShopPurchaseRequestInfo.Clear();
        for (int i = 0; i < output.o_pester_info.Length; ++i)
        {
            GuildShopPurchaseRequestInfo info = new GuildShopPurchaseRequestInfo();
            info.ShopType = output.o_pester_info[i].o_shop_type;
            info.ShopIndex = output.o_pester_info[i].o_shop_index;
            // Each entry takes the server's request count for that type and index.
            info.RequestCount = output.o_pester_info[i].o_pester_cnt;

            m_GuildShopPurchaseRequestInfo.Add(info);
        }

        // Stores the type and index of the item this user has requested, as reported by the
        // server.
        MyGuildShopRequestShopType = output.o_pestered_shop_type;
        MyGuildShopRequestShopIndex = output.o_pestered_shop_index;
    }

    /// <summary>
    /// Sends one purchase request for an item and updates the local request list from the server's
    /// total. `UISyncLoadingLocker` is disposed when the `using` block ends, including on the error
    /// `yield break`.
    /// </summary>
    public IEnumerator Coroutine_GuildShopItemPurchaseRequest(string shop_type, int shop_index)
    {
        using (new UISyncLoadingLocker())
        {
            WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
            webFacade.Service.EShdValue = CryptoFacade._header;

            CoroutineExention.Coroutine<o_clan_shop_pester_u> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_shop_pester_u, i_clan_shop_pester_u, Clan>(
                webFacade,
                webFacade.Service.P_CLAN_SHOP_PESTER_U,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,

                new i_clan_shop_pester_u
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_clan_no = m_MyGuildInfo.guild_no,
                    i_shop_type = shop_type,
                    i_shop_index = shop_index
                }
            );

            yield return coroutine_block.coroutine;
            o_clan_shop_pester_u output = coroutine_block.Value;


            if (output.o_result != 0)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }

            // Looks up the entry by the type and index that were passed in. A new entry, however,
            // takes its type and index from the server's reply.
            GuildShopPurchaseRequestInfo info = FindGuildShopPurchaseRequestInfo(shop_type, shop_index);

            if (info == null)
            {
                info = new GuildShopPurchaseRequestInfo();
                info.ShopType = output.o_shop_type;
                info.ShopIndex = output.o_shop_index;
                info.RequestCount = output.o_total_pester_cnt;

                m_GuildShopPurchaseRequestInfo.Add(info);
            }
            else
            {
                // The count is set to the server's total rather than incremented, so repeated
                // calls stay in step with the server.
                info.RequestCount = output.o_total_pester_cnt;
            }

            MyGuildShopRequestShopType = output.o_shop_type;
            MyGuildShopRequestShopIndex = output.o_shop_index;
        }
    }

    /// <summary>
    /// Returns false when no master is found or when the current user is the master. Sub-masters
    /// test the master with `IsDormancy(14)`, and every other member with `IsDormancy(20)`.
    /// </summary>
    public bool IsMasterDormancy()
    {
        GuildUserinfo masterUserInfo = GuildManager.instance.FindGuildMaster();
        if (masterUserInfo == null)
            return false;

        if (IsGuildMaster())
            return false;

        if (IsGuildSubMaster())
            return masterUserInfo.IsDormancy(14);

        return masterUserInfo.IsDormancy(20);
    }

    /// <summary>
    /// Renames the guild by spending `guildPoint`. On success it stores the new name and the
    /// remaining guild score, closes the name panel if it is open, waits half a second and shows a
    /// confirmation.
    /// </summary>
    public IEnumerator Coroutine_GuildNameChange(string guildName, uint guildPoint)
    {
        using (new UISyncLoadingLocker())
        {
            WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
            webFacade.Service.EShdValue = CryptoFacade._header;

            CoroutineExention.Coroutine<o_clan_name_change> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clan_name_change, i_clan_name_change, Clan>(
                webFacade,
                webFacade.Service.P_CLAN_NAME_CHANGE,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,

                new i_clan_name_change
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_clan_name = guildName,
                    i_use_score = guildPoint
                }
            );

            yield return coroutine_block.coroutine;
            o_clan_name_change output = coroutine_block.Value;
            
            if (output.o_result != 0)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }

            // Guild points come from the server's current clan score, not from subtracting
            // `guildPoint` locally.
            m_MyGuildInfo.guild_Point = output.o_cur_clan_score;
            m_MyGuildInfo.guild_name = guildName;

            // 이름 변경 창 닫기
            if (PanelRoot.Contains<UIPanel_ChangeName>())
                PanelRoot.Hide<UIPanel_ChangeName>();

            // The half-second wait runs inside the loading locker, so the lock is still held until
            // the confirmation appears.
            yield return new WaitForSeconds(0.5f);

            // 변경 성공 메세지
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                    LocaleString.Find("Lobby.Guild.ChangeName.ChangedMsg"), null
            );
        }
    }
    
    /// <summary>
    /// Sends the player's current nickname to the guild member record. On success no local state
    /// changes, and an error is only passed to the common handler.
    /// </summary>
    public IEnumerator Coroutine_P_CLANNER_NICKNAME_U()
    {
        using (new UISyncLoadingLocker())
        {
            WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
            webFacade.Service.EShdValue = CryptoFacade._header;

            CoroutineExention.Coroutine<o_clanner_nickname_u> coroutine_block = CryptoFacade.EncryptCallServiceEx<o_clanner_nickname_u, i_clanner_nickname_u, Clan>(
                webFacade,
                webFacade.Service.P_CLANNER_NICKNAME_U,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,

                new i_clanner_nickname_u
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_nickname = Player_Info.instance.NicName
                }
            );

            yield return coroutine_block.coroutine;
            o_clanner_nickname_u output = coroutine_block.Value;

            if (output.o_result != 0)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }
        }
    }
}
