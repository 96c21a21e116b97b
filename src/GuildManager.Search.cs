/*
 * Fetches guild data from the Clan web service and copies each reply into this GuildManager's
 * guild-info fields; it also sends a destroy request. Every coroutine takes the same path: build a
 * WebServiceFacade<Clan>, set its EShdValue from CryptoFacade._header, send a request object
 * through CryptoFacade.EncryptCallServiceEx, yield until the call finishes, then branch on
 * o_result. A nonzero o_result is an error. A few codes show a message or clear local state; any
 * other code goes to RootScript.HandleLogicErrorWebService, and the coroutine ends without writing
 * its target fields. The fields m_MyGuildInfo, m_SearchGuildInfo, m_VisitGuildInfo,
 * m_RecommendGuildInfoList, m_SearchRecommendGuildInfo and serverReadOK are written only after the
 * yield, so callers should read them once the coroutine has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class GuildManager : MonoBehaviour
{
    //내 길드 정보 읽어옴.
    public IEnumerator Coroutine_Clan_Read()
    {
        // Each call gets a fresh facade, and its service is given CryptoFacade._header as
        // EShdValue before the request is built from that service.
        var webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The request carries the user number plus the guild the client currently holds in
        // m_guildBaseInfo; the two mark indices are cast to ushort for the request fields.
        var ar_request = CryptoFacade.EncryptCallServiceEx<o_clan_read, i_clan_read, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_READ,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_clan_read()
            {
                i_user_no = Player_Info.instance.User_no,
				i_joined_clan_no = m_guildBaseInfo.guild_no,
				i_joined_clan_name = m_guildBaseInfo.guild_name,
				i_joined_mark_back = (ushort)m_guildBaseInfo.markBack_icon_index,
				i_joined_mark_icon = (ushort)m_guildBaseInfo.mark_icon_index
            });

        // Suspends until the web call completes; ar_request.Value is read only after this yield.
        yield return ar_request.coroutine; /// 기다리기.  결과를 기다림. 
        o_clan_read output = ar_request.Value; /// 메세지 

        // Zero means success; any other code skips all of the field copying below.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // These two codes are handled alike: both the base info and my-guild info are
                // cleared instead of reporting an error, so the client ends up with no guild.
                case 250130002:		//유저가 가입된 클랜이 없음.
                case 250130003:
                    m_guildBaseInfo.Clear();
                    m_MyGuildInfo.Clear();
                    break;
                default:
                    // Any other code is passed to the shared error handler and waited on, and
                    // m_MyGuildInfo keeps its previous contents.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            
            yield break;
        }

		// Clearing first means any field the reply does not set is left as Clear leaves it, rather
		// than keeping a value from an earlier read.
		m_MyGuildInfo.Clear();
        m_MyGuildInfo.guild_no = output.o_clan_no;
        m_MyGuildInfo.guild_name = output.o_clan_name;
        m_MyGuildInfo.Lv = output.o_grade;
        m_MyGuildInfo.mark_icon_index = output.o_mark_icon;
        m_MyGuildInfo.markBack_icon_index = output.o_mark_back;
        m_MyGuildInfo.member_Count = output.o_member_count;
        m_MyGuildInfo.member_CountMax = output.o_member_limit;
        m_MyGuildInfo.Joinlimit_userLv = output.o_level_lower_bound;
        m_MyGuildInfo.guild_Point = output.o_score;
        m_MyGuildInfo.guild_Point_Max = output.o_score_limit;
        m_MyGuildInfo.master_nickName = output.o_master_nick;
        m_MyGuildInfo.introduction_msg = output.o_comment_message;
        m_MyGuildInfo.notice_msg = output.o_notice_message;
        m_MyGuildInfo.foundation_date = output.o_ipt_time;
        m_MyGuildInfo.prev_attend_date = output.o_prev_attend_date;
        // Attendance counts are cast to int, and the previous and current attendance are kept as
        // separate date and count pairs.
        m_MyGuildInfo.prev_attend_cnt = (int)output.o_prev_attend_cnt;
        m_MyGuildInfo.attend_date = output.o_attend_date;
        m_MyGuildInfo.attend_cnt = (int)output.o_attend_cnt;
		// delegate_Master does not come from the reply; it is copied from m_guildBaseInfo, so that
		// value must already be set before this read.
		m_MyGuildInfo.delegate_Master = m_guildBaseInfo.delegate_Master;
        // This flag is inverted: an o_block_clan_war of 0 allows guild battles, and any other
        // value blocks them.
        m_MyGuildInfo.guildBattleAllow = output.o_block_clan_war == 0;
        // Any positive o_block_all_application blocks joining, and zero or below allows it; for
        // example, 1 gives block_Join true and 0 gives false.
        if(0 < output.o_block_all_application)
        {
            m_MyGuildInfo.block_Join = true;
        }
        else
        {
            m_MyGuildInfo.block_Join = false;
        }
        // Also inverted: a positive o_need_accept_confirm means applications must be accepted, so
        // free_Join becomes false; 0 makes it true.
        if(0 < output.o_need_accept_confirm)
        {
            m_MyGuildInfo.free_Join = false;
        }
        else
        {
            m_MyGuildInfo.free_Join = true;
        }

		// The buff list is rebuilt from the reply each time, so a buff missing from the reply also
		// disappears locally.
		m_MyGuildInfo.guild_BuffList.Clear();
		for(int i = 0 ; i < output.buffs.Length ; i++)
		{
			clan_buff item = output.buffs[i];

			BuffInfo buffinfo = new BuffInfo();
			buffinfo.bEvent = false;	//이벤트 버프인지ㅋㅋㅋ
			buffinfo.bGuild = true;		//길드버프야ㅋㅋㅋ
			buffinfo.buff_type = (BuffInfo.FunctionType)item.buff_type;
			buffinfo.buff_value_1 = item.buff_value;
			// Remaining seconds become an absolute local time taken when the reply is processed;
			// for example, a remain_sec of 3600 handled at 12:00 gives an expire_time of 13:00.
			buffinfo.expire_time = DateTime.Now.AddSeconds(item.remain_sec);

			// Only the three potion types get buff_value_2, title, desc and sprite. A buff of any
			// other type is still added to the list, but those fields are not assigned here.
			switch(buffinfo.buff_type)
			{
			case BuffInfo.FunctionType.ExpPotion:	//경험의 증서.
				// buff_value_2 is looked up by FindGuildBuffIndex from the type and buff_value_1,
				// and the localized description key comes from FindGuildBuffDescKey with the same
				// pair.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_exp_guild";
				break;
			case BuffInfo.FunctionType.GoldPotion:	//황금의 증서.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_gold_guild";
				break;
			case BuffInfo.FunctionType.HonorPotion:	//영광의 증서.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_honor_guild";
				break;
			}

			// Entries are added in the order the reply lists them.
			m_MyGuildInfo.guild_BuffList.Add(buffinfo);
		}
    }

    /// <summary>
    /// Does the same read as Coroutine_Clan_Read. On success it also empties the applicant and
    /// member lists, then loads contribution ranking and mission-clear info one after the other.
    /// </summary>
    public IEnumerator Coroutine_Clan_Read1()
	{
		var webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		var ar_request = CryptoFacade.EncryptCallServiceEx<o_clan_read, i_clan_read, Clan>(
			webFacade,
			webFacade.Service.P_CLAN_READ,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_clan_read()
			{
				i_user_no = Player_Info.instance.User_no,
				i_joined_clan_no = m_guildBaseInfo.guild_no,
				i_joined_clan_name = m_guildBaseInfo.guild_name,
				i_joined_mark_back = (ushort)m_guildBaseInfo.markBack_icon_index,
				i_joined_mark_icon = (ushort)m_guildBaseInfo.mark_icon_index
			});
		
		yield return ar_request.coroutine; /// 기다리기.  결과를 기다림. 
		o_clan_read output = ar_request.Value; /// 메세지 
		
		// On any error the applicant and member lists are kept as they were, and neither follow-up
		// read starts.
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
			case 250130002:		//유저가 가입된 클랜이 없음.
			case 250130003:
				m_guildBaseInfo.Clear();
				m_MyGuildInfo.Clear();
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;
			}
			yield break;
		}
		
		// Both lists are emptied only after a successful read, before the guild fields are
		// refilled.
		m_ApplicationUserinfoList.Clear();
		m_GuildUserinfoList.Clear();

		m_MyGuildInfo.Clear();
		m_MyGuildInfo.guild_no = output.o_clan_no;
		m_MyGuildInfo.guild_name = output.o_clan_name;
		m_MyGuildInfo.Lv = output.o_grade;
		m_MyGuildInfo.mark_icon_index = output.o_mark_icon;
		m_MyGuildInfo.markBack_icon_index = output.o_mark_back;
		m_MyGuildInfo.member_Count = output.o_member_count;
		m_MyGuildInfo.member_CountMax = output.o_member_limit;
		m_MyGuildInfo.Joinlimit_userLv = output.o_level_lower_bound;
		m_MyGuildInfo.guild_Point = output.o_score;
		m_MyGuildInfo.guild_Point_Max = output.o_score_limit;
		m_MyGuildInfo.master_nickName = output.o_master_nick;
		m_MyGuildInfo.introduction_msg = output.o_comment_message;
		m_MyGuildInfo.notice_msg = output.o_notice_message;
		m_MyGuildInfo.foundation_date = output.o_ipt_time;
		m_MyGuildInfo.prev_attend_date = output.o_prev_attend_date;
		m_MyGuildInfo.prev_attend_cnt = (int)output.o_prev_attend_cnt;
		m_MyGuildInfo.attend_date = output.o_attend_date;
		m_MyGuildInfo.attend_cnt = (int)output.o_attend_cnt;
		// As in the other read, delegate_Master is carried over from m_guildBaseInfo rather than
		// taken from the reply.
		m_MyGuildInfo.delegate_Master = m_guildBaseInfo.delegate_Master;
		m_MyGuildInfo.guildBattleAllow = output.o_block_clan_war == 0;
		if(0 < output.o_block_all_application)
		{
			m_MyGuildInfo.block_Join = true;
		}
		else
		{
			m_MyGuildInfo.block_Join = false;
		}
		if(0 < output.o_need_accept_confirm)
		{
			m_MyGuildInfo.free_Join = false;
		}
		else
		{
			m_MyGuildInfo.free_Join = true;
		}
		
		m_MyGuildInfo.guild_BuffList.Clear();
		for(int i = 0 ; i < output.buffs.Length ; i++)
		{
			clan_buff item = output.buffs[i];
			
			BuffInfo buffinfo = new BuffInfo();
			buffinfo.bEvent = false;	//이벤트 버프인지ㅋㅋㅋ
			buffinfo.bGuild = true;		//길드버프야ㅋㅋㅋ
			buffinfo.buff_type = (BuffInfo.FunctionType)item.buff_type;
			buffinfo.buff_value_1 = item.buff_value;
			// Expiry is the local time at processing plus remain_sec, the same as in
			// Coroutine_Clan_Read.
			buffinfo.expire_time = DateTime.Now.AddSeconds(item.remain_sec);
			
			switch(buffinfo.buff_type)
			{
			case BuffInfo.FunctionType.ExpPotion:	//경험의 증서.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_exp_guild";
				break;
			case BuffInfo.FunctionType.GoldPotion:	//황금의 증서.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_gold_guild";
				break;
			case BuffInfo.FunctionType.HonorPotion:	//영광의 증서.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_honor_guild";
				break;
			}
			
			m_MyGuildInfo.guild_BuffList.Add(buffinfo);
		}

		// Each follow-up is started on RootScript and awaited, so the mission read begins only
		// after the ranking read finishes, and this coroutine ends only after both.
		yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_GAME_PLAY_BOARD_R());	//기여도 순위 정보 받아옴.
		yield return RootScript.StartRootCoroutine(Coroutine_CLAN_MISSION_CLEAR_INFO_R());	//미션 완료 정보 받아옴.
	}

	/// <summary>
	/// Looks up one guild by exact request name through P_CLAN_SEARCH and stores the result in
	/// m_SearchGuildInfo.
	/// </summary>
	public IEnumerator Coroutine_Clan_Search(string i_guildName)
    {
        var webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar_request = CryptoFacade.EncryptCallServiceEx<o_clan_search, i_clan_search, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SEARCH,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_clan_search()
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_name = i_guildName
            });

        yield return ar_request.coroutine; /// 기다리기.  결과를 기다림. 
        o_clan_search output = ar_request.Value; /// 메세지 

        // Any nonzero result ends the coroutine before the field copying below.
        if (output.o_result != 0)
        {
            switch(output.o_result)
            {
                // For code 250190002 a confirm message with the Lobby.Guild.NotExist text is shown
                // and m_SearchGuildInfo is cleared, so the caller sees an empty result.
                case 250190002:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NotExist"), null);
                    m_SearchGuildInfo.Clear();
                    yield break;
                default:
                    // Other codes go to the shared handler and leave m_SearchGuildInfo holding the
                    // previous search result.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }

		m_SearchGuildInfo.Clear();
        m_SearchGuildInfo.guild_no = output.o_clan_no;
        // The name comes from the search text passed in, not from the reply.
        m_SearchGuildInfo.guild_name = i_guildName;
        m_SearchGuildInfo.Lv = output.o_grade;
        m_SearchGuildInfo.mark_icon_index = output.o_mark_icon;
        m_SearchGuildInfo.markBack_icon_index = output.o_mark_back;
        m_SearchGuildInfo.member_Count = output.o_member_count;
        m_SearchGuildInfo.member_CountMax = output.o_member_limit;
        m_SearchGuildInfo.Joinlimit_userLv = output.o_level_lower_bound;
        m_SearchGuildInfo.guild_Point = output.o_score;
        // The search reply gives no score limit, so guild_Point_Max is set to 0. Attendance,
        // delegate_Master and guildBattleAllow are not assigned for a searched guild.
        m_SearchGuildInfo.guild_Point_Max = 0;
        m_SearchGuildInfo.master_nickName = output.o_master_nick;
        m_SearchGuildInfo.introduction_msg = output.o_comment_message;
        m_SearchGuildInfo.notice_msg = output.o_notice_message;
        m_SearchGuildInfo.foundation_date = output.o_ipt_time;
        // Join flags follow the same rules as the guild read: a positive value blocks joining, and
        // a positive confirm flag turns free_Join off.
        if(0 < output.o_block_all_application)
        {
            m_SearchGuildInfo.block_Join = true;
        }
        else
        {
            m_SearchGuildInfo.block_Join = false;
        }
        if(0 < output.o_need_accept_confirm)
        {
            m_SearchGuildInfo.free_Join = false;
        }
        else
        {
            m_SearchGuildInfo.free_Join = true;
        }

		// The buff list is rebuilt with the same three-type mapping as the guild read; here title
		// is assigned before buff_value_2 for two of the types, and each of those assignments
		// stands on its own.
		m_SearchGuildInfo.guild_BuffList.Clear();
		for(int i = 0 ; i < output.buffs.Length ; i++)
		{
			clan_buff item = output.buffs[i];
			
			BuffInfo buffinfo = new BuffInfo();
			buffinfo.bEvent = false;	//이벤트 버프인지ㅋㅋㅋ
			buffinfo.bGuild = true;		//길드버프야ㅋㅋㅋ
			buffinfo.buff_type = (BuffInfo.FunctionType)item.buff_type;
			buffinfo.buff_value_1 = item.buff_value;
			buffinfo.expire_time = DateTime.Now.AddSeconds(item.remain_sec);
			
			switch(buffinfo.buff_type)
			{
			case BuffInfo.FunctionType.ExpPotion:	//경험의 증서.
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_exp_guild";
				break;
			case BuffInfo.FunctionType.GoldPotion:	//황금의 증서.
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_gold_guild";
				break;
			case BuffInfo.FunctionType.HonorPotion:	//영광의 증서.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_honor_guild";
				break;
			}
			
			m_SearchGuildInfo.guild_BuffList.Add(buffinfo);
		}
    }

	/// <summary>
	/// Runs the same name search as Coroutine_Clan_Search but fills m_VisitGuildInfo and reports
	/// completion through serverReadOK.
	/// </summary>
	public IEnumerator Coroutine_Clan_Search_Visit(string i_guildName)
	{
		// serverReadOK goes false here and back to true only at the very end of a successful read,
		// so a caller polling it sees false for the whole time after a failed call.
		serverReadOK = false;

		var webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		var ar_request = CryptoFacade.EncryptCallServiceEx<o_clan_search, i_clan_search, Clan>(
			webFacade,
			webFacade.Service.P_CLAN_SEARCH,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_clan_search()
			{
				i_user_no = Player_Info.instance.User_no,
				i_clan_name = i_guildName
			});
		
		yield return ar_request.coroutine; /// 기다리기.  결과를 기다림. 
		o_clan_search output = ar_request.Value; /// 메세지 
		
		// Unlike Coroutine_Clan_Search, the not-found code has no message of its own here; every
		// error goes to the shared handler, and m_VisitGuildInfo keeps its old contents.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		m_VisitGuildInfo.Clear ();
		m_VisitGuildInfo.guild_no = output.o_clan_no;
		m_VisitGuildInfo.guild_name = i_guildName;
		m_VisitGuildInfo.Lv = output.o_grade;
		m_VisitGuildInfo.mark_icon_index = output.o_mark_icon;
		m_VisitGuildInfo.markBack_icon_index = output.o_mark_back;
		m_VisitGuildInfo.member_Count = output.o_member_count;
		m_VisitGuildInfo.member_CountMax = output.o_member_limit;
		m_VisitGuildInfo.Joinlimit_userLv = output.o_level_lower_bound;
		m_VisitGuildInfo.guild_Point = output.o_score;
		// As with the plain search, the score limit is not in the reply and is fixed at 0.
		m_VisitGuildInfo.guild_Point_Max = 0;
		m_VisitGuildInfo.master_nickName = output.o_master_nick;
		m_VisitGuildInfo.introduction_msg = output.o_comment_message;
		m_VisitGuildInfo.notice_msg = output.o_notice_message;
		m_VisitGuildInfo.foundation_date = output.o_ipt_time;
		// Unlike the plain search, attendance counts and dates are copied for a visited guild.
		m_VisitGuildInfo.attend_cnt = (int)output.o_attend_cnt;
		m_VisitGuildInfo.attend_date = output.o_attend_date;
		m_VisitGuildInfo.prev_attend_cnt = (int)output.o_prev_attend_cnt;
		m_VisitGuildInfo.prev_attend_date = output.o_prev_attend_date;

		if(0 < output.o_block_all_application)
		{
			m_VisitGuildInfo.block_Join = true;
		}
		else
		{
			m_VisitGuildInfo.block_Join = false;
		}
		if(0 < output.o_need_accept_confirm)
		{
			m_VisitGuildInfo.free_Join = false;
		}
		else
		{
			m_VisitGuildInfo.free_Join = true;
		}

		// Buffs are rebuilt with the same mapping and expiry rule as the other reads.
		m_VisitGuildInfo.guild_BuffList.Clear();
		for(int i = 0 ; i < output.buffs.Length ; i++)
		{
			clan_buff item = output.buffs[i];
			
			BuffInfo buffinfo = new BuffInfo();
			buffinfo.bEvent = false;	//이벤트 버프인지ㅋㅋㅋ
			buffinfo.bGuild = true;		//길드버프야ㅋㅋㅋ
			buffinfo.buff_type = (BuffInfo.FunctionType)item.buff_type;
			buffinfo.buff_value_1 = item.buff_value;
			buffinfo.expire_time = DateTime.Now.AddSeconds(item.remain_sec);
			
			switch(buffinfo.buff_type)
			{
			case BuffInfo.FunctionType.ExpPotion:	//경험의 증서.
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_exp_guild";
				break;
			case BuffInfo.FunctionType.GoldPotion:	//황금의 증서.
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_gold_guild";
				break;
			case BuffInfo.FunctionType.HonorPotion:	//영광의 증서.
				buffinfo.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
				buffinfo.title = LocaleString.Find ("Lobby.Guild.Skill");
				buffinfo.desc = LocaleString.Find (FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion , buffinfo.buff_value_1) );
				buffinfo.sprite = "icon_buff_honor_guild";
				break;
			}
			
			m_VisitGuildInfo.guild_BuffList.Add(buffinfo);
		}

		// This is set only after every field and buff has been written.
		serverReadOK = true;
	}
    
	//추천길드 가져옴.
    public IEnumerator Coroutine_Clan_Recommand_Search()
    {
        // Asks the server for recommended guilds based on the user number and player level, and
        // replaces m_RecommendGuildInfoList with the reply.
        var webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The player level is cast to Int16 to fit i_user_level.
        var ar_request = CryptoFacade.EncryptCallServiceEx<o_clan_recommend_search, i_clan_recommend_search, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_RECOMMEND_SEARCH,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW, new i_clan_recommend_search()
            {
                i_user_no = Player_Info.instance.User_no,
                i_user_level = (Int16)Player_Info.instance.Lv
            });

        yield return ar_request.coroutine; /// 기다리기.  결과를 기다림. 
        o_clan_recommend_search output = ar_request.Value; /// 메세지 

        // Every nonzero code goes to the shared handler, and the previous recommendation list is
        // kept.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The list is emptied only after success, so an empty reply leaves it empty.
        m_RecommendGuildInfoList.Clear();

        recommend_clan_info clanInfo;
        RecommendGuildInfo recommendGuildInfo;
        // Recommendation entries get no buffs, score, notice or attendance; only the fields below
        // are copied, in the order the server returns them.
        for (int i = 0; i < output.clan_infos.Length; i++)
        {
            clanInfo = output.clan_infos[i];
            recommendGuildInfo = new RecommendGuildInfo();
            recommendGuildInfo.guild_no = clanInfo.clan_no;
            recommendGuildInfo.guild_name = clanInfo.clan_name;
            recommendGuildInfo.Lv = clanInfo.grade;
            recommendGuildInfo.mark_icon_index = clanInfo.mark_icon;
            recommendGuildInfo.markBack_icon_index = clanInfo.mark_back;
            recommendGuildInfo.member_Count = clanInfo.member_count;
            recommendGuildInfo.member_CountMax = clanInfo.member_limit;
            recommendGuildInfo.Joinlimit_userLv = clanInfo.level_lower_bound;
            recommendGuildInfo.master_nickName = clanInfo.master_nick;
            recommendGuildInfo.introduction_msg = clanInfo.comment_message;
            recommendGuildInfo.foundation_date = clanInfo.ipt_time;
            // Same join-flag rules as the guild reads: a positive block_all_application blocks
            // joining, and a positive need_accept_confirm turns free_Join off.
            if (0 < clanInfo.block_all_application)
            {
                recommendGuildInfo.block_Join = true;
            }
            else
            {
                recommendGuildInfo.block_Join = false;
            }
            if (0 < clanInfo.need_accept_confirm)
            {
                recommendGuildInfo.free_Join = false;
            }
            else
            {
                recommendGuildInfo.free_Join = true;
            }
            m_RecommendGuildInfoList.Add(recommendGuildInfo);
        }

        
    }
    
    //이름으로 길드검색해서 하나만 가져옴.
    public IEnumerator Coroutine_Clan_Recommand_Search_One(string i_guildName)
    {
        // Runs the same P_CLAN_SEARCH call as Coroutine_Clan_Search, but stores the hit as a
        // single RecommendGuildInfo in m_SearchRecommendGuildInfo.
        var webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar_request = CryptoFacade.EncryptCallServiceEx<o_clan_search, i_clan_search, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_SEARCH,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW, new i_clan_search()
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_name = i_guildName
            });

        yield return ar_request.coroutine; /// 기다리기.  결과를 기다림. 
        o_clan_search output = ar_request.Value; /// 메세지 

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // When no guild is found the field becomes null, so readers must check for null;
                // other error codes leave the previous object in place.
                case 250190002:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NotExist"), null);
                    m_SearchRecommendGuildInfo = null;
                    yield break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }

        m_SearchRecommendGuildInfo = null;
        // A new object is made on each success, so a reference a caller kept to an earlier result
        // is not changed.
        m_SearchRecommendGuildInfo = new RecommendGuildInfo();
        m_SearchRecommendGuildInfo.guild_no = output.o_clan_no;
        // As in the other searches, the name is the search text passed in, not a value from the
        // reply.
        m_SearchRecommendGuildInfo.guild_name = i_guildName;
        m_SearchRecommendGuildInfo.Lv = output.o_grade;
        m_SearchRecommendGuildInfo.mark_icon_index = output.o_mark_icon;
        m_SearchRecommendGuildInfo.markBack_icon_index = output.o_mark_back;
        m_SearchRecommendGuildInfo.member_Count = output.o_member_count;
        m_SearchRecommendGuildInfo.member_CountMax = output.o_member_limit;
        m_SearchRecommendGuildInfo.Joinlimit_userLv = output.o_level_lower_bound;
        m_SearchRecommendGuildInfo.master_nickName = output.o_master_nick;
        m_SearchRecommendGuildInfo.introduction_msg = output.o_comment_message;
        m_SearchRecommendGuildInfo.foundation_date = output.o_ipt_time;
        // Join flags follow the same inverted rules as the other reads.
        if (0 < output.o_block_all_application)
        {
            m_SearchRecommendGuildInfo.block_Join = true;
        }
        else
        {
            m_SearchRecommendGuildInfo.block_Join = false;
        }
        if (0 < output.o_need_accept_confirm)
        {
            m_SearchRecommendGuildInfo.free_Join = false;
        }
        else
        {
            m_SearchRecommendGuildInfo.free_Join = true;
        }
        
    }

    //해산.
    public IEnumerator Coroutine_GuildDestroy()
    {
        // serverReadOK stays false unless the destroy request succeeds.
        serverReadOK = false;

        var webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar_request = CryptoFacade.EncryptCallServiceEx<o_clan_destroy, i_clan_destroy, Clan>(
            webFacade,
            webFacade.Service.P_CLAN_DESTROY,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW, new i_clan_destroy()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return ar_request.coroutine; /// 기다리기.  결과를 기다림. 
        o_clan_destroy output = ar_request.Value; /// 메세지 

        // On any error the local guild state is not reset.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // Codes 250100002 and 250100003 each show their own localized message, then the
                // coroutine ends with serverReadOK still false.
                case 250100002:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.notMaster"), null);
                    break;
                case 250100003:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.HasMember"), null);
                    break;
                default:
                    // Any other code goes to the shared handler before the coroutine exits.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }
        
        // Initialize runs before serverReadOK is set, so a caller waiting on the flag sees the
        // state after Initialize.
        Initialize();

        serverReadOK = true;
    }
}
