using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_arena_pvp_league_round_end {
    private int o_resultField;
    private int o_add_rank_pointField;
    private int o_cur_dimension_stoneField;
    private int o_win_cntField;
    private int o_lose_cntField;
    private int o_draw_cntField;
    private int o_cur_rank_pointField;
    private int o_cur_weekField;
    private int o_p_coin_lField;
    private long o_passed_sec_lField;
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private ulong o_before_clan_scoreField;
    
    public o_arena_pvp_league_round_end() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_add_rank_point { get { return this.o_add_rank_pointField; } set { this.o_add_rank_pointField = value; } }
    public int o_cur_dimension_stone { get { return this.o_cur_dimension_stoneField; } set { this.o_cur_dimension_stoneField = value; } }
    public int o_win_cnt { get { return this.o_win_cntField; } set { this.o_win_cntField = value; } }
    public int o_lose_cnt { get { return this.o_lose_cntField; } set { this.o_lose_cntField = value; } }
    public int o_draw_cnt { get { return this.o_draw_cntField; } set { this.o_draw_cntField = value; } }
    public int o_cur_rank_point { get { return this.o_cur_rank_pointField; } set { this.o_cur_rank_pointField = value; } }
    public int o_cur_week { get { return this.o_cur_weekField; } set { this.o_cur_weekField = value; } }
    public int o_p_coin_l { get { return this.o_p_coin_lField; } set { this.o_p_coin_lField = value; } }
    public long o_passed_sec_l { get { return this.o_passed_sec_lField; } set { this.o_passed_sec_lField = value; } }
    public int o_is_changed_score { get { return this.o_is_changed_scoreField; } set { this.o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public ulong o_before_clan_score { get { return this.o_before_clan_scoreField; } set { this.o_before_clan_scoreField = value; } }
}
