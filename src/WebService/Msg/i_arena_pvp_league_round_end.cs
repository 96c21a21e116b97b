using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_arena_pvp_league_round_end {
    private long i_user_noField;
    private long i_game_noField;
    private byte i_win_flagField;
    private string xhashField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;
    private short i_remain_play_coinField;
    private string i_pub_dataField;
    private int i_rank_week_when_match_startField;
    private int i_rank_point_when_match_startField;
    private int i_target_user_rank_weekField;
    private int i_target_user_rank_pointField;
    
    public i_arena_pvp_league_round_end() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public byte i_win_flag { get { return this.i_win_flagField; } set { this.i_win_flagField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public sbyte i_auto_battle_cnt { get { return this.i_auto_battle_cntField; } set { this.i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return this.i_auto_skill_cntField; } set { this.i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return this.i_play_real_secField; } set { this.i_play_real_secField = value; } }
    public short i_remain_play_coin { get { return this.i_remain_play_coinField; } set { this.i_remain_play_coinField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
    public int i_rank_week_when_match_start { get { return this.i_rank_week_when_match_startField; } set { this.i_rank_week_when_match_startField = value; } }
    public int i_rank_point_when_match_start { get { return this.i_rank_point_when_match_startField; } set { this.i_rank_point_when_match_startField = value; } }
    public int i_target_user_rank_week { get { return this.i_target_user_rank_weekField; } set { this.i_target_user_rank_weekField = value; } }
    public int i_target_user_rank_point { get { return this.i_target_user_rank_pointField; } set { this.i_target_user_rank_pointField = value; } }
}
