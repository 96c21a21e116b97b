using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_siege_info_u {
    private int o_resultField;
    private int o_cur_state_remain_secField;
    private int o_season_remain_secField;
    private int o_castle_noField;
    private int o_castellan_clan_noField;
    private int o_cur_seasonField;
    private int o_cur_roundField;
    private byte o_season_reward_flagField;
    private byte o_winner_reward_flagField;
    private int o_clan_no_2Field;
    private int o_clan_no_3Field;
    private int o_cur_stateField;
    
    public o_clan_siege_info_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_state_remain_sec { get { return this.o_cur_state_remain_secField; } set { this.o_cur_state_remain_secField = value; } }
    public int o_season_remain_sec { get { return this.o_season_remain_secField; } set { this.o_season_remain_secField = value; } }
    public int o_castle_no { get { return this.o_castle_noField; } set { this.o_castle_noField = value; } }
    public int o_castellan_clan_no { get { return this.o_castellan_clan_noField; } set { this.o_castellan_clan_noField = value; } }
    public int o_cur_season { get { return this.o_cur_seasonField; } set { this.o_cur_seasonField = value; } }
    public int o_cur_round { get { return this.o_cur_roundField; } set { this.o_cur_roundField = value; } }
    public byte o_season_reward_flag { get { return this.o_season_reward_flagField; } set { this.o_season_reward_flagField = value; } }
    public byte o_winner_reward_flag { get { return this.o_winner_reward_flagField; } set { this.o_winner_reward_flagField = value; } }
    public int o_clan_no_2 { get { return this.o_clan_no_2Field; } set { this.o_clan_no_2Field = value; } }
    public int o_clan_no_3 { get { return this.o_clan_no_3Field; } set { this.o_clan_no_3Field = value; } }
    public int o_cur_state { get { return this.o_cur_stateField; } set { this.o_cur_stateField = value; } }
}
