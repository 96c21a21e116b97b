using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_arena_pvp_league_round_start {
    private int o_resultField;
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private int o_win_cntField;
    private int o_lose_cntField;
    private int o_draw_cntField;
    private int o_cur_weekField;
    private int o_remain_play_coin_lField;
    private long o_passed_sec_lField;
    private int o_remain_play_coin_mField;
    private long o_passed_sec_mField;
    private int o_cur_gemstoneField;
    
    public o_arena_pvp_league_round_start() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_game_no { get { return this.o_game_noField; } set { this.o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return this.o_game_start_timeField; } set { this.o_game_start_timeField = value; } }
    public int o_win_cnt { get { return this.o_win_cntField; } set { this.o_win_cntField = value; } }
    public int o_lose_cnt { get { return this.o_lose_cntField; } set { this.o_lose_cntField = value; } }
    public int o_draw_cnt { get { return this.o_draw_cntField; } set { this.o_draw_cntField = value; } }
    public int o_cur_week { get { return this.o_cur_weekField; } set { this.o_cur_weekField = value; } }
    public int o_remain_play_coin_l { get { return this.o_remain_play_coin_lField; } set { this.o_remain_play_coin_lField = value; } }
    public long o_passed_sec_l { get { return this.o_passed_sec_lField; } set { this.o_passed_sec_lField = value; } }
    public int o_remain_play_coin_m { get { return this.o_remain_play_coin_mField; } set { this.o_remain_play_coin_mField = value; } }
    public long o_passed_sec_m { get { return this.o_passed_sec_mField; } set { this.o_passed_sec_mField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
