using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_search {
    private int o_resultField;
    private int o_clan_noField;
    private int o_gradeField;
    private int o_mark_iconField;
    private int o_mark_backField;
    private int o_member_countField;
    private int o_member_limitField;
    private int o_level_lower_boundField;
    private ulong o_scoreField;
    private string o_master_nickField;
    private string o_comment_messageField;
    private string o_notice_messageField;
    private System.DateTime o_ipt_timeField;
    private int o_block_all_applicationField;
    private int o_need_accept_confirmField;
    private clan_buff[] buffsField;
    private System.DateTime o_attend_dateField;
    private System.DateTime o_prev_attend_dateField;
    private int o_attend_cntField;
    private int o_prev_attend_cntField;
    
    public o_clan_search() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_clan_no { get { return this.o_clan_noField; } set { this.o_clan_noField = value; } }
    public int o_grade { get { return this.o_gradeField; } set { this.o_gradeField = value; } }
    public int o_mark_icon { get { return this.o_mark_iconField; } set { this.o_mark_iconField = value; } }
    public int o_mark_back { get { return this.o_mark_backField; } set { this.o_mark_backField = value; } }
    public int o_member_count { get { return this.o_member_countField; } set { this.o_member_countField = value; } }
    public int o_member_limit { get { return this.o_member_limitField; } set { this.o_member_limitField = value; } }
    public int o_level_lower_bound { get { return this.o_level_lower_boundField; } set { this.o_level_lower_boundField = value; } }
    public ulong o_score { get { return this.o_scoreField; } set { this.o_scoreField = value; } }
    public string o_master_nick { get { return this.o_master_nickField; } set { this.o_master_nickField = value; } }
    public string o_comment_message { get { return this.o_comment_messageField; } set { this.o_comment_messageField = value; } }
    public string o_notice_message { get { return this.o_notice_messageField; } set { this.o_notice_messageField = value; } }
    public System.DateTime o_ipt_time { get { return this.o_ipt_timeField; } set { this.o_ipt_timeField = value; } }
    public int o_block_all_application { get { return this.o_block_all_applicationField; } set { this.o_block_all_applicationField = value; } }
    public int o_need_accept_confirm { get { return this.o_need_accept_confirmField; } set { this.o_need_accept_confirmField = value; } }
    public clan_buff[] buffs { get { return this.buffsField; } set { this.buffsField = value; } }
    public System.DateTime o_attend_date { get { return this.o_attend_dateField; } set { this.o_attend_dateField = value; } }
    public System.DateTime o_prev_attend_date { get { return this.o_prev_attend_dateField; } set { this.o_prev_attend_dateField = value; } }
    public int o_attend_cnt { get { return this.o_attend_cntField; } set { this.o_attend_cntField = value; } }
    public int o_prev_attend_cnt { get { return this.o_prev_attend_cntField; } set { this.o_prev_attend_cntField = value; } }
}
