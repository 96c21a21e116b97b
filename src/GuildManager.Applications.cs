/*
 * Runs the guild client's server calls: building a leader's public snapshot, creating a guild,
 * applying or cancelling an application, reading, accepting and rejecting applications, kicking a
 * member, handing over the master role, and the login-time guild status read. Each coroutine sets
 * serverReadOK to false, builds a clan WebServiceFacade with the crypto header, and sends its
 * input through CryptoFacade.EncryptCallServiceEx. It yields until the call finishes, then checks
 * o_result. Failures go to RootScript.HandleLogicErrorWebService, sometimes after a local list is
 * patched. Successes update the shared m_ApplicationUserinfoList, m_GuildUserinfoList,
 * m_guildBaseInfo or Player_Info, often refresh through Coroutine_ReadGuildInfo, and set
 * serverReadOK back to true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

using bm.util;
using GameDB;
using GameKernel;
using ShareData;
using LitJson;


/// <summary>
/// 길드 정보 제공 클래스
/// </summary>
public partial class GuildManager
{
    #region 길드생성 공개 데이터
    /// <summary>
    /// Builds a JSON string describing a hero for other guild members. Fields a to e carry the
    /// character number, index, level, enchant level and transcend step as text, and r carries the
    /// ultimate field. Fields f to q carry rune indices, and s carries base64-encoded equipment;
    /// LitJson serializes the whole object at the end.
    /// </summary>
    public string GetClannerPubData(HeroInfo heroInfo)
    {
        clanner_pub_data data = new clanner_pub_data();
        data.a = heroInfo.char_no.ToString();
        data.b = heroInfo.index.ToString();
        data.c = heroInfo.lv.ToString();
        data.d = heroInfo.enchant_lv.ToString();
        data.e = heroInfo.transcend_Step.ToString();
        data.r = heroInfo.ultimate_dataField;
        // s starts empty so a hero with no equipment sends an empty string instead of null.
        data.s = string.Empty;

        // One out variable is reused for all twelve lookups; each TryGetValue overwrites it, so no
        // stale rune leaks into the next slot.
        RuneInfo _outValue = null;

        // Rune slot keys 0 to 11 map in order onto fields f to q, and a missing slot is written as
        // "0". Example: a hero with runes only in slots 0 and 3 gets f and i set to those rune
        // indices, and the other ten fields set to "0".
        if ( heroInfo.runeInfoList.TryGetValue(0, out _outValue) ) { data.f = _outValue.Index.ToString(); }
        else { data.f = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(1, out _outValue) ) { data.g = _outValue.Index.ToString(); }
        else { data.g = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(2, out _outValue) ) { data.h = _outValue.Index.ToString(); }
        else { data.h = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(3, out _outValue) ) { data.i = _outValue.Index.ToString(); }
        else { data.i = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(4, out _outValue) ) { data.j = _outValue.Index.ToString(); }
        else { data.j = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(5, out _outValue) ) { data.k = _outValue.Index.ToString(); }
        else { data.k = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(6, out _outValue) ) { data.l = _outValue.Index.ToString(); }
        else { data.l = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(7, out _outValue) ) { data.m = _outValue.Index.ToString(); }
        else { data.m = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(8, out _outValue) ) { data.n = _outValue.Index.ToString(); }
        else { data.n = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(9, out _outValue) ) { data.o = _outValue.Index.ToString(); }
        else { data.o = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(10, out _outValue) ) { data.p = _outValue.Index.ToString(); }
        else { data.p = "0"; }

        if ( heroInfo.runeInfoList.TryGetValue(11, out _outValue) ) { data.q = _outValue.Index.ToString(); }
        else { data.q = "0"; }


        // The binary equipment blob is only built when at least one item is equipped; otherwise s
        // stays empty.
        if ( 0 < heroInfo.EquipItemInfoList.Count )
        {
            List<battle_item_info> equipItemInfoList = new List<battle_item_info>();
            
            foreach ( var item in heroInfo.EquipItemInfoList )
            {
                // Both counts default to zero so a null effect array still gives a correctly sized
                // combined array below.
                int itemEffectCount = 0;
                int itemAbiltiyEffectCount = 0;
                if ( item.Value.itemEffectValues != null ) { itemEffectCount = item.Value.itemEffectValues.Length; }
                if ( item.Value.abilityEffectValues != null ) { itemAbiltiyEffectCount = item.Value.abilityEffectValues.Length; }

                // Item effects fill the front of the combined array and ability effects follow at
                // offset itemEffectCount. Example: 2 item effects and 3 ability effects give
                // length 5, with ability entries at positions 2, 3 and 4.
                ability_info[] equipItemAbilityList = new ability_info[ itemEffectCount + itemAbiltiyEffectCount ];
                if ( item.Value.itemEffectValues != null )
                {
                    for ( int i=0; i<item.Value.itemEffectValues.Length; ++i )
                    {
                        equipItemAbilityList[i] = new ability_info();
                        // The effect type is narrowed to sbyte. The value goes through float and
                        // then int, which truncates toward zero: 12.9 becomes 12 and -1.5 becomes
                        // -1.
                        equipItemAbilityList[i].t = ( sbyte )item.Value.itemEffectValues[i].ValueName;
                        equipItemAbilityList[i].v = ( int )( float )item.Value.itemEffectValues[i].value;
                    }
                }

                if ( item.Value.abilityEffectValues != null )
                {
                    for ( int i=0; i<item.Value.abilityEffectValues.Length; ++i )
                    {
                        // Offsetting by itemEffectCount keeps ability effects from overwriting the
                        // item effects written above.
                        equipItemAbilityList[itemEffectCount + i] = new ability_info();
                        equipItemAbilityList[itemEffectCount + i].t = ( sbyte )item.Value.abilityEffectValues[i].ValueName;
                        equipItemAbilityList[itemEffectCount + i].v = ( int )( float )item.Value.abilityEffectValues[i].value;
                    }
                }


                // The slot comes from the item's record Type narrowed to sbyte, so a type value
                // outside -128..127 would wrap.
                equipItemInfoList.Add( new battle_item_info()
                    {
                        slot = ( sbyte )item.Value.recordEquipItemInfo.Type,
                        item_index = item.Value.Index,
                        enchant_level = ( sbyte )item.Value.enchant_lv,
                        ability_list = equipItemAbilityList.Clone() as ability_info[],
                    }
                );
            }


            // Blob layout is written in this exact order: an Int32 item count; per item, the slot
            // byte, item_index in its own type's width, the enchant byte, an Int32 ability count,
            // then that many pairs of a type byte and an Int32 value. BinaryWriter writes
            // little-endian, and any reader must consume fields in the same order.
            MemoryStream mStream = new MemoryStream();
            BinaryWriter brWrite = new BinaryWriter( mStream );

            // The count is an int, so it always takes four bytes regardless of how many items
            // follow.
            brWrite.Write( equipItemInfoList.Count );
            foreach ( var item in equipItemInfoList )
            {
                brWrite.Write( item.slot );
                brWrite.Write( item.item_index );
                brWrite.Write( item.enchant_level );

                brWrite.Write( item.ability_list.Length );
                for ( int i=0; i < item.ability_list.Length; ++i )
                {
                    brWrite.Write( item.ability_list[i].t );
                    brWrite.Write( item.ability_list[i].v );
                }
            }
            // Flushing before ToArray makes sure everything the writer buffered is in the stream's
            // bytes.
            brWrite.Flush();
            // Base64 turns the binary blob into text so it can travel inside the JSON string field
            // s.
            string base64 = Convert.ToBase64String( mStream.ToArray() );
            mStream.Close();

            data.s = base64;
        }

        // The result is the JSON text of the whole data object, including the base64 equipment
        // string.
        return JsonMapper.ToJson( data );
    }
    #endregion



	#region 길드생성
    /// <summary>
    /// Creates a guild whose representative is the leader of party group 1. On success the client
    /// joins the clan chat channel, takes the server's remaining gold, waits briefly and reloads
    /// guild info before setting serverReadOK true.
    /// </summary>
    public IEnumerator Coroutine_CreateGuild( string GuildName, int mark_icon, int mark_back, string commentMsg, byte need_accept_confirm )
    {
        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;



        // The leader hero supplies both the character index and the public snapshot sent with the
        // request.
        HeroInfo _leader = Player_Info.instance.GetPartyList( Player_Info.ePartyGroup.eGroup_1 )[Player_Info.ePartySlot.eLeader];

        // EncryptCallServiceEx returns a wrapper; its coroutine must be yielded before Value holds
        // the server response.
        CoroutineExention.Coroutine< o_clan_create > arEncrypt = CryptoFacade.EncryptCallServiceEx< o_clan_create, i_clan_create, WebFacade.Clan >( 
              webFacade
            , webFacade.Service.P_CLAN_CREATE
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clan_create() {
                  i_user_no = Player_Info.instance.User_no
                , i_nick_name = Player_Info.instance.NicName
                , i_user_level = ( short)Player_Info.instance.Lv
                , i_char_index = ( int )_leader.index
                , i_mark_icon = ( ushort )mark_icon
                , i_mark_back = ( ushort )mark_back
                , i_clan_name = GuildName
                , i_comment_message = commentMsg
                , i_need_accept_confirm = need_accept_confirm
                , i_public_data = this.GetClannerPubData( _leader )
            }
        );

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        // On failure the raw result is kept in errorCode for callers. Two codes get their own
        // localized confirm dialogs, and every other code goes to the shared error handler. All
        // failure paths end without setting serverReadOK back to true.
        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLAN_CREATE_OK )
        {
            this.errorCode = output.o_result;

            if ( output.o_result == 220690003 )
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Lobby.GoldNotEnought" ), null );
            }
            else if ( output.o_result == (int)eApiResCode.ERR_PACKID_CLAN_CREATE_FAIL_BY_DUPLICATED_NAME )
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Lobby.Guild.NameDuplication" ), null );
            }
            else
            {
                yield return RootScript.HandleLogicErrorWebService( output );
            }

            yield break;
        }

        // The chat channel is entered only when a chat listener is registered, using the clan
        // number the server assigned.
        if ( RootScript.ContainsKey<BestHttpChattingListener>() ) { RootScript.Get<BestHttpChattingListener>().EnterClanChannel( output.o_clan_no ); }

        // Gold is overwritten with the server's remaining amount rather than reduced locally, so
        // the client matches the server's figure.
        Player_Info.instance.Gold = output.o_remain_money;

        // A 0.1 second pause runs before the guild info read that follows.
        yield return new WaitForSeconds( 0.1f );




        // 길드 데이터 읽기
        yield return RootScript.StartRootCoroutine( Coroutine_ReadGuildInfo() );
        
        // serverReadOK turns true only after the guild info read has finished.
        serverReadOK = true;
        yield break;
    }
    #endregion



    #region 길드신청
    public void ApplyGuild( int clan_no )
    {
        // Fire-and-forget: the coroutine runs on the root runner, and the caller gets no result
        // back.
        RootScript.StartRootCoroutine( Coroutine_ApplyGuild( clan_no ) );
    }

    /// <summary>
    /// Sends a join request. The server answers either by joining the player at once (o_joined) or
    /// by recording an application (o_submitted); each branch refreshes guild info and updates the
    /// UI differently.
    /// </summary>
    public IEnumerator Coroutine_ApplyGuild( int clan_no )
    {
        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_application_submit_or_join> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_application_submit_or_join, i_clan_application_submit_or_join, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLAN_APPLICATION_SUBMIT_OR_JOIN
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clan_application_submit_or_join()
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = clan_no,
                i_nick_name = Player_Info.instance.NicName,
                i_user_level = (short)Player_Info.instance.Lv,
                i_char_index = (int)Player_Info.instance.GetPartyList( Player_Info.ePartyGroup.eGroup_1 )[Player_Info.ePartySlot.eLeader].index,
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        // Success here is tested against 0 rather than a named OK code.
        if ( output.o_result != 0 )
        {
            yield return RootScript.HandleLogicErrorWebService( output );
            yield break;
        }

        // Immediate join: the flow enters the clan chat, reloads guild info, confirms, and swaps
        // panels.
        if ( output.o_joined == 1 )
        {
            if ( RootScript.ContainsKey<BestHttpChattingListener>() ) { RootScript.Get<BestHttpChattingListener>().EnterClanChannel( clan_no ); }

            yield return RootScript.StartRootCoroutine( Coroutine_ReadGuildInfo() );

            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Lobby.Guild.RequestJoin.OK"), null );

            // The visit info panel is closed if open. If the guild list panel is open, the guild
            // info panel is shown before the list is hidden.
            if ( PanelRoot.Contains<UIPanel_Guild_Visit_Info>() ) { PanelRoot.Hide<UIPanel_Guild_Visit_Info>(); }
            if ( PanelRoot.Contains<UIPanel_Guild>() )
            {
                PanelRoot.Show<UIPanel_Guild_Info>();
                PanelRoot.Hide<UIPanel_Guild>();
            }


            serverReadOK = true;
            yield break;
        }
        else if ( output.o_submitted == 1 )
        {
            // Reloading guild info lets local state reflect the newly submitted application before
            // the join panel is re-initialized.
            yield return RootScript.StartRootCoroutine( Coroutine_ReadGuildInfo() );

            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Lobby.Guild.RequestJoin.Sumit" ), null );
            
            if ( PanelRoot.Contains<UIPanel_Guild>() )
            {
                // The UIGuild_Join component on the open guild panel is re-initialized so it
                // redraws from the refreshed state.
                PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Join>().initialize();
            }

            serverReadOK = true;
            yield break;
        }


        // When neither flag is set, the coroutine just marks the read done without any UI change.
        serverReadOK = true;
        yield break;
    }
    
    
    public void ShowApplications()
    {
        // Starts the application read on the root runner without waiting for it.
        RootScript.StartRootCoroutine( Coroutine_ReadApplications() );
    }

    public IEnumerator Coroutine_ReadApplications()
    {
        // Clearing first means a player who is neither master nor sub-master ends up with an empty
        // list.
        m_ApplicationUserinfoList.Clear();

        // Only the master or sub-master query the server; this early exit leaves serverReadOK
        // unchanged.
        if ( !m_guildBaseInfo.isGuild_Master && !m_guildBaseInfo.isGuild_SubMaster )
        {
            yield break;
        }

        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_application_read> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_application_read, i_clan_application_read, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLAN_APPLICATION_READ
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clan_application_read() { i_user_no = Player_Info.instance.User_no }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLAN_APPLICATION_READ_OK )
        {
            yield return RootScript.HandleLogicErrorWebService( output );
            yield break;
        }

        // The list is cleared again right before filling, so anything added while the request was
        // in flight is dropped. The list then holds exactly the server's entries.
        m_ApplicationUserinfoList.Clear();
        
        GuildUserinfo _info = null;
        // Each server entry becomes a GuildUserinfo flagged as an applicant, carrying user number,
        // time, nickname, level and character index.
        foreach ( var item in output.appls )
        {
            _info = new GuildUserinfo();
            _info.ApplicationUser = true;
            _info.user_no = item.user_no;
            _info.ipt_time = item.ipt_time;
            _info.nick_name = item.nick_name;
            _info.user_level = item.user_level;
            _info.char_index = item.char_index;
            m_ApplicationUserinfoList.Add( _info );
        }



        serverReadOK = true;
        yield break;
    }

    public IEnumerator Coroutine_Cancel_Application()
    {
        // Cancels the player's own pending application, then reloads guild info so the local
        // submitted state follows the server.
        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_application_submit_cancel> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_application_submit_cancel, i_clan_application_submit_cancel, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLAN_APPLICATION_SUBMIT_CANCEL
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clan_application_submit_cancel()
            {
                i_user_no = Player_Info.instance.User_no,
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLAN_APPLICATION_SUBMIT_CANCEL_OK )
        {
            switch ( output.o_result )
            {
                // When the server reports no application to cancel, guild info is reloaded first
                // so local state catches up, then the error is shown.
                case (int)eApiResCode.ERR_PACKID_CLAN_APPLICATION_SUBMIT_CANCEL_FAIL_BY_NO_EXIST:
                    // 길드 데이터 얻기
                    yield return RootScript.StartRootCoroutine( Coroutine_ReadGuildInfo() );
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;
            }
            yield break;
        }


        // 길드 데이터 얻기
        yield return RootScript.StartRootCoroutine( Coroutine_ReadGuildInfo() );


        serverReadOK = true;
        yield break;
    }

    public void AcceptApplication( long targetNo )
    {
        // Starts the accept on the root runner without waiting for it.
        RootScript.StartRootCoroutine( Coroutine_AcceptApplication( targetNo ) );
    }

    /// <summary>
    /// Accepts an applicant. On success the target is removed from the local application list, and
    /// the full member list is reloaded from the server, since membership changed.
    /// </summary>
    public IEnumerator Coroutine_AcceptApplication( long targetNo )
    {
        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;


        CoroutineExention.Coroutine<o_clan_application_accept> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_application_accept, i_clan_application_accept, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLAN_APPLICATION_ACCEPT
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clan_application_accept()
            {
                i_user_no = Player_Info.instance.User_no,
                i_target_user_no = targetNo
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLAN_APPLICATION_ACCEPT_OK )
        {
            switch ( output.o_result )
            {
                // A full guild also drops the applicant from the local list, so the list no longer
                // offers someone who cannot be accepted.
                case (int)eApiResCode.ERR_PACKID_CLAN_APPLICATION_ACCEPT_FAIL_BY_CLAN_POPULATION_LIMIT:
                    // 인원수 제한으로 목록에서 제거
                    for ( int i = 0; i < m_ApplicationUserinfoList.Count; ++i ) { if ( m_ApplicationUserinfoList[i].user_no == targetNo ) { m_ApplicationUserinfoList.RemoveAt( i ); break; } }
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;
            }

            yield break;
        }


        // On success the applicant leaves the local application list before the member list is
        // re-read.
        for ( int i = 0; i < m_ApplicationUserinfoList.Count; ++i ) { if ( m_ApplicationUserinfoList[i].user_no == targetNo ) { m_ApplicationUserinfoList.RemoveAt( i ); break; } }

        // 길드원 목록 받기
        yield return RootScript.StartRootCoroutine( Coroutine_Guild_User_Read_All() );

        serverReadOK = true;
        yield break;
    }
    


    public void RejectApplication( long targetNo )
    {
        // Starts the reject on the root runner without waiting for it.
        RootScript.StartRootCoroutine( Coroutine_RejectApplication( targetNo ) );
    }

    /// <summary>
    /// 길드 가입 신청 거절
    /// </summary>
    public IEnumerator Coroutine_RejectApplication( long targetNo )
    {
        // On success the target is only removed locally, since rejecting does not change guild
        // membership and no reload follows.
        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clan_application_reject> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_application_reject, i_clan_application_reject, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLAN_APPLICATION_REJECT
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clan_application_reject() {
                i_user_no = Player_Info.instance.User_no
                , i_target_user_no = targetNo
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLAN_APPLICATION_REJECT_OK )
        {
            switch ( output.o_result )
            {
                // If the applicant no longer exists on the server, the local entry is removed as
                // well before the error is shown.
                case (int)eApiResCode.ERR_PACKID_CLAN_APPLICATION_REJECT_FAIL_BY_NO_EXIST:
                    // 없는 유저
                    for ( int i = 0; i < m_ApplicationUserinfoList.Count; ++i ) { if ( m_ApplicationUserinfoList[i].user_no == targetNo ) { m_ApplicationUserinfoList.RemoveAt( i ); break; } }
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;
            }
            yield break;
        }

        
        for ( int i = 0; i < m_ApplicationUserinfoList.Count; ++i ) { if ( m_ApplicationUserinfoList[i].user_no == targetNo ) { m_ApplicationUserinfoList.RemoveAt( i ); break; } }



        serverReadOK = true;
        yield break;
    }
    #endregion



    #region 길드원 강퇴
    public void KickClanner( long targetNo )
    {
        // Starts the kick on the root runner without waiting for it.
        RootScript.StartRootCoroutine( Coroutine_KickClanner( targetNo ) );
    }

    /// <summary>
    /// Removes a member. Both the no-such-member failure and success remove the target from the
    /// local member list; only success recomputes the member count.
    /// </summary>
    public IEnumerator Coroutine_KickClanner( long targetNo )
    {
        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clanner_kick> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_kick, i_clanner_kick, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLANNER_KICK
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clanner_kick() {
                i_user_no = Player_Info.instance.User_no,
                i_target_user_no = targetNo
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLANNER_KICK_OK )
        {
            switch ( output.o_result )
            {
                // The server no longer has this member, so the local list drops the entry to
                // match.
                case (int)eApiResCode.ERR_PACKID_CLANNER_KICK_FAIL_BY_NO_EXIST:
                    // 없는 멤버
                    for ( int i = 0; i < m_GuildUserinfoList.Count; ++i ) { if ( m_GuildUserinfoList[i].user_no == targetNo ) { m_GuildUserinfoList.RemoveAt( i ); break; } }
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;
            }
            yield break;
        }

        // After removal, member_Count is set from the list length; for example, 20 loaded members
        // become 19. The count is therefore only as accurate as the loaded member list.
        for ( int i = 0; i < m_GuildUserinfoList.Count; ++i ) { if ( m_GuildUserinfoList[i].user_no == targetNo ) { m_GuildUserinfoList.RemoveAt( i ); break; } }

        // 인원수 -1
        instance.MyGuildInfo.member_Count = m_GuildUserinfoList.Count;


        serverReadOK = true;
        yield break;
    }
    #endregion



    #region 길드장 위임
    /// <summary>
    /// Hands the master role to targetNo. On success both local lists are cleared, since the
    /// caller's grade and the members' grades change, then guild info is reloaded.
    /// </summary>
    public IEnumerator Coroutine_Delegate_Master( long targetNo )
    {
        serverReadOK = false;

        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clanner_change_master> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_change_master, i_clanner_change_master, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLANNER_CHANGE_MASTER
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clanner_change_master()
            {
                i_user_no = Player_Info.instance.User_no,
                i_target_user_no = targetNo
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLANNER_CHANGE_MASTER_OK )
        {
            yield return RootScript.HandleLogicErrorWebService( output );
            yield break;
        }



        // 신청, 들어보낸 신청 리스트 초기화
        m_ApplicationUserinfoList.Clear();
        // Clearing the member list forces a fresh read before members are shown with their new
        // grades.
        m_GuildUserinfoList.Clear();


        // 길드 데이터 얻기
        yield return RootScript.StartRootCoroutine( Coroutine_ReadGuildInfo() );

        serverReadOK = true;
        yield break;
    }
    #endregion



    #region 부길드장 길드장 위임
    /// <summary>
    /// Claims the master role from the current master, found in the local member list. The whole
    /// exchange runs inside a UISyncLoadingLocker whose Dispose runs when the iterator finishes,
    /// including the early exits.
    /// </summary>
    public IEnumerator Coroutine_Delegate_DormancyMaster()
    {
        using ( new UISyncLoadingLocker() )
        {
            serverReadOK = false;

            // Without a master entry in the local member list the request cannot be built, so the
            // coroutine exits with serverReadOK still false.
            GuildUserinfo master = instance.FindGuildMaster();
            if ( master == null )
            {
                yield break;
            }

            WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
            webFacade.Service.EShdValue = CryptoFacade._header;

            CoroutineExention.Coroutine<o_clanner_change_master_dive> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_change_master_dive, i_clanner_change_master_dive, WebFacade.Clan>(
                  webFacade
                , webFacade.Service.P_CLANNER_CHANGE_MASTER_DIVE
                , webFacade.Service.BeginSP_CALL_RAW
                , webFacade.Service.EndSP_CALL_RAW
                , new i_clanner_change_master_dive()
                {
                    i_user_no = Player_Info.instance.User_no
                    , i_master_user_no = master.user_no
                }
            );
            yield return arEncrypt.coroutine;

            var output = arEncrypt.Value;

            if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLANNER_CHANGE_MASTER_DIVE_OK )
            {
                yield return RootScript.HandleLogicErrorWebService( output );
                // Unlike most failure paths in this class, this one sets serverReadOK back to
                // true.
                serverReadOK = true;
                yield break;
            }



            // 신청, 들어보낸 신청 리스트 초기화
            m_ApplicationUserinfoList.Clear();
            m_GuildUserinfoList.Clear();


            // The info panel is hidden before the reload and shown again afterwards, so it is
            // rebuilt from the new guild data.
            if ( PanelRoot.Contains<UIPanel_Guild_Info>() ) { PanelRoot.Hide<UIPanel_Guild_Info>(); }


            // 길드 데이터 얻기
            yield return RootScript.StartRootCoroutine( Coroutine_ReadGuildInfo() );
            
            PanelRoot.Show<UIPanel_Guild_Info>();
            serverReadOK = true;
        }
    }
    #endregion



	#region 유저 로그인	
    public void ClannerLogin()
    {
        // Starts the login read on the root runner without waiting for it.
        RootScript.StartRootCoroutine( Coroutine_ClannerLogin() );
    }

    /// <summary>
    /// Reads the player's guild status at login. It does not touch serverReadOK. A no-such-clanner
    /// result calls Initialize and ends; success rebuilds m_guildBaseInfo from the response fields.
    /// </summary>
    public IEnumerator Coroutine_ClannerLogin()
    {
        WebServiceFacade<WebFacade.Clan> webFacade = new WebServiceFacade<WebFacade.Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_clanner_login> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_login, i_clanner_login, WebFacade.Clan>(
              webFacade
            , webFacade.Service.P_CLANNER_LOGIN
            , webFacade.Service.BeginSP_CALL_RAW
            , webFacade.Service.EndSP_CALL_RAW
            , new i_clanner_login()
            {
                i_user_no = Player_Info.instance.User_no,
                i_nick_name = Player_Info.instance.NicName,
                i_user_level = (short)Player_Info.instance.Lv,
                i_char_index = (int)Player_Info.instance.GetPartyList( Player_Info.ePartyGroup.eGroup_1 )[Player_Info.ePartySlot.eLeader].index,
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if ( output.o_result != (int)eApiResCode.ERR_PACKID_CLANNER_LOGIN_OK )
        {
            switch ( output.o_result )
            {
                case (int)eApiResCode.ERR_PACKID_CLANNER_LOGIN_FAIL_BY_NO_EXIST:
                    Initialize();
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService( output );
                    break;
            }
            yield break;
        }


        // Base info is cleared before filling, so no field from an earlier guild survives.
        m_guildBaseInfo.Clear();
        m_guildBaseInfo.guild_no = output.o_clan_no;
        m_guildBaseInfo.guild_name = output.o_clan_name;
        m_guildBaseInfo.mark_icon_index = output.o_mark_icon;
        m_guildBaseInfo.markBack_icon_index = output.o_mark_back;
        m_guildBaseInfo.attend_Time = output.o_attend_date;
        m_guildBaseInfo.reward_date = output.o_reward_date_1;

        // Integer flags become booleans by testing for a positive value: 0 or a negative value
        // gives false, while 1 or any larger value gives true.
        if ( 0 < output.o_clan_joined ) { m_guildBaseInfo.joined_Guild = true; } else { m_guildBaseInfo.joined_Guild = false; }
        if ( 0 < output.o_clan_appl_submmitted ) { m_guildBaseInfo.submmitted_Guild = true; } else { m_guildBaseInfo.submmitted_Guild = false; }
        // Master and sub-master come from the single grade value, so at most one of them is true.
        m_guildBaseInfo.isGuild_Master = (output.o_clanner_grade == (int)eClannerGrade.MASTER);
        m_guildBaseInfo.isGuild_SubMaster = ( output.o_clanner_grade == (int)eClannerGrade.SUB_MASTER );
        // The veto flag is inverted: a positive veto sets delegate_Master false, and 0 sets it
        // true.
        if ( 0 < output.o_clanner_veto ) { m_guildBaseInfo.delegate_Master = false; } else { m_guildBaseInfo.delegate_Master = true; }

        // When the mail flag is 1, a mail refresh is started as a separate root coroutine and not
        // awaited, so login finishes without waiting for mail.
        if ( output.o_is_mail_read == 1 ) { MailManager.instance.initializePartialUpdate(); RootScript.StartRootCoroutine( MailManager.instance.Coroutine_UpdateMail() ); }

        yield break;
    }
    #endregion
}
