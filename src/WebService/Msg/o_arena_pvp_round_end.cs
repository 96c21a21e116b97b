using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_arena_pvp_round_end {
    private int o_resultField;
    private int o_cur_weekField;
    private int o_cur_honor_pointField;
    private int o_win_cntField;
    private int o_lose_cntField;
    private int o_draw_cntField;
    private int o_total_win_cntField;
    private int o_total_lose_cntField;
    private int o_total_draw_cntField;
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private ulong o_before_clan_scoreField;
    
    public o_arena_pvp_round_end() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_week { get { return this.o_cur_weekField; } set { this.o_cur_weekField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int o_win_cnt { get { return this.o_win_cntField; } set { this.o_win_cntField = value; } }
    public int o_lose_cnt { get { return this.o_lose_cntField; } set { this.o_lose_cntField = value; } }
    public int o_draw_cnt { get { return this.o_draw_cntField; } set { this.o_draw_cntField = value; } }
    public int o_total_win_cnt { get { return this.o_total_win_cntField; } set { this.o_total_win_cntField = value; } }
    public int o_total_lose_cnt { get { return this.o_total_lose_cntField; } set { this.o_total_lose_cntField = value; } }
    public int o_total_draw_cnt { get { return this.o_total_draw_cntField; } set { this.o_total_draw_cntField = value; } }
    public int o_is_changed_score { get { return this.o_is_changed_scoreField; } set { this.o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public ulong o_before_clan_score { get { return this.o_before_clan_scoreField; } set { this.o_before_clan_scoreField = value; } }
}
