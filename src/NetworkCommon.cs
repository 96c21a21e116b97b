/* ****************************************************** */
/**
 * @file	NetworkCommon.cs
 * @brief	웹서비스 클라이언트 공용 구조체 인터페이스
 */
/* ****************************************************** */

#pragma warning disable 1591

using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class traning_completed
{
    private long char_noField;
    private int char_level_eField;
    private int char_exp_eField;

    public long char_no
    {
        get { return this.char_noField; }
        set { this.char_noField = value; }
    }

    public int char_level_e
    {
        get { return this.char_level_eField; }
        set { this.char_level_eField = value; }
    }

    public int char_exp_e
    {
        get { return this.char_exp_eField; }
        set { this.char_exp_eField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class o_character_traning_complete
{
    private traning_completed[] o_traning_infosField;
    private AttachedItem[] o_reward_infosField;
    private int o_resultField;
    private int o_cur_gemstoneField;
    private int o_quest_gemstoneField;
    private long o_cur_moneyField;
    private int o_quest_moneyField;

    public traning_completed[] o_traning_infos
    {
        get { return this.o_traning_infosField; }
        set { this.o_traning_infosField = value; }
    }

    public AttachedItem[] o_reward_infos
    {
        get { return this.o_reward_infosField; }
        set { this.o_reward_infosField = value; }
    }

    public int o_result
    {
        get { return this.o_resultField; }
        set { this.o_resultField = value; }
    }

    public int o_cur_gemstone
    {
        get { return this.o_cur_gemstoneField; }
        set { this.o_cur_gemstoneField = value; }
    }

    public int o_quest_gemstone
    {
        get { return this.o_quest_gemstoneField; }
        set { this.o_quest_gemstoneField = value; }
    }

    public long o_cur_money
    {
        get { return this.o_cur_moneyField; }
        set { this.o_cur_moneyField = value; }
    }

    public int o_quest_money
    {
        get { return this.o_quest_moneyField; }
        set { this.o_quest_moneyField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class i_character_traning_complete
{
    private long i_user_noField;
    private byte i_group_noField;
    private byte i_immediately_complteField;
    private levelup_character_info[] i_complete_infosField;

    public long i_user_no
    {
        get { return this.i_user_noField; }
        set { this.i_user_noField = value; }
    }

    public byte i_group_no
    {
        get { return this.i_group_noField; }
        set { this.i_group_noField = value; }
    }

    public byte i_immediately_complte
    {
        get { return this.i_immediately_complteField; }
        set { this.i_immediately_complteField = value; }
    }

    public levelup_character_info[] i_complete_infos
    {
        get { return this.i_complete_infosField; }
        set { this.i_complete_infosField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class levelup_character_info
{
    private long char_noField;
    private int add_expField;
    private int char_indexField;
    private int char_level_sField;
    private int char_exp_sField;
    private int char_level_eField;
    private int char_exp_eField;
    private byte enchant_level2Field;

    public long char_no
    {
        get { return this.char_noField; }
        set { this.char_noField = value; }
    }

    public int add_exp
    {
        get { return this.add_expField; }
        set { this.add_expField = value; }
    }

    public int char_index
    {
        get { return this.char_indexField; }
        set { this.char_indexField = value; }
    }

    public int char_level_s
    {
        get { return this.char_level_sField; }
        set { this.char_level_sField = value; }
    }

    public int char_exp_s
    {
        get { return this.char_exp_sField; }
        set { this.char_exp_sField = value; }
    }

    public int char_level_e
    {
        get { return this.char_level_eField; }
        set { this.char_level_eField = value; }
    }

    public int char_exp_e
    {
        get { return this.char_exp_eField; }
        set { this.char_exp_eField = value; }
    }

    public byte enchant_level2
    {
        get { return this.enchant_level2Field; }
        set { this.enchant_level2Field = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class o_character_traning_entrance
{
    private System.DateTime o_expire_timeField;
    private int o_add_expField;
    private int o_resultField;

    public System.DateTime o_expire_time
    {
        get { return this.o_expire_timeField; }
        set { this.o_expire_timeField = value; }
    }

    public int o_add_exp
    {
        get { return this.o_add_expField; }
        set { this.o_add_expField = value; }
    }

    public int o_result
    {
        get { return this.o_resultField; }
        set { this.o_resultField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class character_traning_info
{
    private byte slot_noField;
    private long char_noField;
    private int char_indexField;
    private int char_levelField;
    private byte enchant_level2Field;

    public byte slot_no
    {
        get { return this.slot_noField; }
        set { this.slot_noField = value; }
    }

    public long char_no
    {
        get { return this.char_noField; }
        set { this.char_noField = value; }
    }

    public int char_index
    {
        get { return this.char_indexField; }
        set { this.char_indexField = value; }
    }

    public int char_level
    {
        get { return this.char_levelField; }
        set { this.char_levelField = value; }
    }

    public byte enchant_level2
    {
        get { return this.enchant_level2Field; }
        set { this.enchant_level2Field = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class i_character_traning_entrance
{
    private long i_user_noField;
    private byte i_group_noField;
    private character_traning_info[] i_traning_infosField;

    public long i_user_no
    {
        get { return this.i_user_noField; }
        set { this.i_user_noField = value; }
    }

    public byte i_group_no
    {
        get { return this.i_group_noField; }
        set { this.i_group_noField = value; }
    }

    public character_traning_info[] i_traning_infos
    {
        get { return this.i_traning_infosField; }
        set { this.i_traning_infosField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class o_character_traning_unlock
{
    private int o_resultField;
    private int o_cur_gemstoneField;
    private int o_used_gemstoneField;

    public int o_result
    {
        get { return this.o_resultField; }
        set { this.o_resultField = value; }
    }

    public int o_cur_gemstone
    {
        get { return this.o_cur_gemstoneField; }
        set { this.o_cur_gemstoneField = value; }
    }

    public int o_used_gemstone
    {
        get { return this.o_used_gemstoneField; }
        set { this.o_used_gemstoneField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class i_character_traning_unlock
{
    private long i_user_noField;
    private byte i_group_noField;

    public long i_user_no
    {
        get { return this.i_user_noField; }
        set { this.i_user_noField = value; }
    }

    public byte i_group_no
    {
        get { return this.i_group_noField; }
        set { this.i_group_noField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class traning_info
{
    private byte group_noField;
    private int add_expField;
    private System.DateTime upt_timeField;
    private traing_slot_info[] slot_listField;

    public byte group_no
    {
        get { return this.group_noField; }
        set { this.group_noField = value; }
    }

    public int add_exp
    {
        get { return this.add_expField; }
        set { this.add_expField = value; }
    }

    public System.DateTime upt_time
    {
        get { return this.upt_timeField; }
        set { this.upt_timeField = value; }
    }

    public traing_slot_info[] slot_list
    {
        get { return this.slot_listField; }
        set { this.slot_listField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class i_character_traning_r
{
    private long i_user_noField;

    public long i_user_no
    {
        get { return this.i_user_noField; }
        set { this.i_user_noField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class i_game_all_out_war_reward
{
    private long i_user_noField;
    private long i_game_noField;
    private int i_mission_indexField;
    private string xhashField;

    public long i_user_no
    {
        get { return this.i_user_noField; }
        set { this.i_user_noField = value; }
    }

    public long i_game_no
    {
        get { return this.i_game_noField; }
        set { this.i_game_noField = value; }
    }

    public int i_mission_index
    {
        get { return this.i_mission_indexField; }
        set { this.i_mission_indexField = value; }
    }

    public string xhash
    {
        get { return this.xhashField; }
        set { this.xhashField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class o_game_all_out_war_end
{
    private int o_cur_play_coinField;
    private byte o_is_high_scoreField;
    private RankInfo o_my_total_rankingField;
    private byte o_is_changed_scoreField;
    private ulong o_cur_scoreField;
    private ulong o_before_clan_scoreField;
    private ulong o_after_clan_scoreField;
    private uint o_cur_loyaltyField;
    private byte o_is_refresh_flagField;
    private int o_resultField;

    public int o_cur_play_coin
    {
        get { return this.o_cur_play_coinField; }
        set { this.o_cur_play_coinField = value; }
    }

    public byte o_is_high_score
    {
        get { return this.o_is_high_scoreField; }
        set { this.o_is_high_scoreField = value; }
    }

    public RankInfo o_my_total_ranking
    {
        get { return this.o_my_total_rankingField; }
        set { this.o_my_total_rankingField = value; }
    }

    public byte o_is_changed_score
    {
        get { return this.o_is_changed_scoreField; }
        set { this.o_is_changed_scoreField = value; }
    }

    public ulong o_cur_score
    {
        get { return this.o_cur_scoreField; }
        set { this.o_cur_scoreField = value; }
    }

    public ulong o_before_clan_score
    {
        get { return this.o_before_clan_scoreField; }
        set { this.o_before_clan_scoreField = value; }
    }

    public ulong o_after_clan_score
    {
        get { return this.o_after_clan_scoreField; }
        set { this.o_after_clan_scoreField = value; }
    }

    public uint o_cur_loyalty
    {
        get { return this.o_cur_loyaltyField; }
        set { this.o_cur_loyaltyField = value; }
    }

    public byte o_is_refresh_flag
    {
        get { return this.o_is_refresh_flagField; }
        set { this.o_is_refresh_flagField = value; }
    }

    public int o_result
    {
        get { return this.o_resultField; }
        set { this.o_resultField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class RankInfo
{
    private long rankField;
    private double rpField;
    private long userIdxField;
    private double scoreField;
    private string optField;
    private int sub_indexField;
    private string sub_dataField;

    public long rank
    {
        get { return this.rankField; }
        set { this.rankField = value; }
    }

    public double rp
    {
        get { return this.rpField; }
        set { this.rpField = value; }
    }

    public long userIdx
    {
        get { return this.userIdxField; }
        set { this.userIdxField = value; }
    }

    public double score
    {
        get { return this.scoreField; }
        set { this.scoreField = value; }
    }

    public string opt
    {
        get { return this.optField; }
        set { this.optField = value; }
    }

    public int sub_index
    {
        get { return this.sub_indexField; }
        set { this.sub_indexField = value; }
    }

    public string sub_data
    {
        get { return this.sub_dataField; }
        set { this.sub_dataField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class i_game_all_out_war_end
{
    private long i_user_noField;
    private long i_game_noField;
    private byte i_stage_clearField;
    private int i_scoreField;
    private string i_pub_dataField;
    private string xhashField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;
    private int i_joined_clan_noField;

    public long i_user_no
    {
        get { return this.i_user_noField; }
        set { this.i_user_noField = value; }
    }

    public long i_game_no
    {
        get { return this.i_game_noField; }
        set { this.i_game_noField = value; }
    }

    public byte i_stage_clear
    {
        get { return this.i_stage_clearField; }
        set { this.i_stage_clearField = value; }
    }

    public int i_score
    {
        get { return this.i_scoreField; }
        set { this.i_scoreField = value; }
    }

    public string i_pub_data
    {
        get { return this.i_pub_dataField; }
        set { this.i_pub_dataField = value; }
    }

    public string xhash
    {
        get { return this.xhashField; }
        set { this.xhashField = value; }
    }

    public sbyte i_auto_battle_cnt
    {
        get { return this.i_auto_battle_cntField; }
        set { this.i_auto_battle_cntField = value; }
    }

    public sbyte i_auto_skill_cnt
    {
        get { return this.i_auto_skill_cntField; }
        set { this.i_auto_skill_cntField = value; }
    }

    public int i_play_real_sec
    {
        get { return this.i_play_real_secField; }
        set { this.i_play_real_secField = value; }
    }

    public int i_joined_clan_no
    {
        get { return this.i_joined_clan_noField; }
        set { this.i_joined_clan_noField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class all_out_war_start_char_info
{
    private long char_noField;
    private sbyte slot_idxField;

    public long char_no
    {
        get { return this.char_noField; }
        set { this.char_noField = value; }
    }

    public sbyte slot_idx
    {
        get { return this.slot_idxField; }
        set { this.slot_idxField = value; }
    }
}

[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class o_game_all_out_war_start
{
    private int o_remain_play_coinField;
    private int o_passed_secField;
    private int o_cur_gemstoneField;
    private long o_game_noField;
    private all_out_war_start_char_info[] o_used_char_listField;
    private int o_resultField;
    private period_event[] o_active_eventsField;
    private member_buff[] o_active_buffsField;
    private clan_buff[] o_clan_buffsField;
    private System.DateTime o_game_start_timeField;

    public int o_remain_play_coin
    {
        get { return this.o_remain_play_coinField; }
        set { this.o_remain_play_coinField = value; }
    }

    public int o_passed_sec
    {
        get { return this.o_passed_secField; }
        set { this.o_passed_secField = value; }
    }

    public int o_cur_gemstone
    {
        get { return this.o_cur_gemstoneField; }
        set { this.o_cur_gemstoneField = value; }
    }

    public long o_game_no
    {
        get { return this.o_game_noField; }
        set { this.o_game_noField = value; }
    }

    public all_out_war_start_char_info[] o_used_char_list
    {
        get { return this.o_used_char_listField; }
        set { this.o_used_char_listField = value; }
    }

    public int o_result
    {
        get { return this.o_resultField; }
        set { this.o_resultField = value; }
    }

    public period_event[] o_active_events
    {
        get { return this.o_active_eventsField; }
        set { this.o_active_eventsField = value; }
    }

    public member_buff[] o_active_buffs
    {
        get { return this.o_active_buffsField; }
        set { this.o_active_buffsField = value; }
    }

    public clan_buff[] o_clan_buffs
    {
        get { return this.o_clan_buffsField; }
        set { this.o_clan_buffsField = value; }
    }

    public System.DateTime o_game_start_time
    {
        get { return this.o_game_start_timeField; }
        set { this.o_game_start_timeField = value; }
    }
}

#pragma warning restore 1591
