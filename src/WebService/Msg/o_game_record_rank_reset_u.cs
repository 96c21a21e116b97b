using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_record_rank_reset_u {
    private int o_resultField;
    private int o_arena_rank_pointField;
    private int o_wave_rank_pointField;
    private int o_pvp_league_rank_pointField;
    private int o_minor_arena_rank_pointField;
    private int o_prev_arena_weekField;
    private int o_prev_wave_weekField;
    private int o_prev_minor_arena_weekField;
    private int o_prev_pvp_league_weekField;
    private int o_prev_pvp_league_monthField;
    private int o_cur_rank_weekField;
    private int o_raid_pointField;
    private int o_best_raid_indexField;
    private int o_best_raid_pointField;
    private int o_best_raid_secField;
    private int o_prev_raid_weekField;
    
    public o_game_record_rank_reset_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_arena_rank_point { get { return this.o_arena_rank_pointField; } set { this.o_arena_rank_pointField = value; } }
    public int o_wave_rank_point { get { return this.o_wave_rank_pointField; } set { this.o_wave_rank_pointField = value; } }
    public int o_pvp_league_rank_point { get { return this.o_pvp_league_rank_pointField; } set { this.o_pvp_league_rank_pointField = value; } }
    public int o_minor_arena_rank_point { get { return this.o_minor_arena_rank_pointField; } set { this.o_minor_arena_rank_pointField = value; } }
    public int o_prev_arena_week { get { return this.o_prev_arena_weekField; } set { this.o_prev_arena_weekField = value; } }
    public int o_prev_wave_week { get { return this.o_prev_wave_weekField; } set { this.o_prev_wave_weekField = value; } }
    public int o_prev_minor_arena_week { get { return this.o_prev_minor_arena_weekField; } set { this.o_prev_minor_arena_weekField = value; } }
    public int o_prev_pvp_league_week { get { return this.o_prev_pvp_league_weekField; } set { this.o_prev_pvp_league_weekField = value; } }
    public int o_prev_pvp_league_month { get { return this.o_prev_pvp_league_monthField; } set { this.o_prev_pvp_league_monthField = value; } }
    public int o_cur_rank_week { get { return this.o_cur_rank_weekField; } set { this.o_cur_rank_weekField = value; } }
    public int o_raid_point { get { return this.o_raid_pointField; } set { this.o_raid_pointField = value; } }
    public int o_best_raid_index { get { return this.o_best_raid_indexField; } set { this.o_best_raid_indexField = value; } }
    public int o_best_raid_point { get { return this.o_best_raid_pointField; } set { this.o_best_raid_pointField = value; } }
    public int o_best_raid_sec { get { return this.o_best_raid_secField; } set { this.o_best_raid_secField = value; } }
    public int o_prev_raid_week { get { return this.o_prev_raid_weekField; } set { this.o_prev_raid_weekField = value; } }
}
