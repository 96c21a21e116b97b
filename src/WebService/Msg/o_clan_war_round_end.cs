using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_war_round_end {
    private int o_resultField;
    private int o_cur_season_winField;
    private int o_cur_season_loseField;
    private int o_cur_day_winField;
    private int o_cur_day_loseField;
    private ulong o_cur_scoreField;
    private uint o_cur_loyaltyField;
    private int o_is_honor_point_updatedField;
    private int o_cur_honor_pointField;
    private int o_add_medalField;
    private int o_is_day_changedField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    
    public o_clan_war_round_end() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_season_win { get { return this.o_cur_season_winField; } set { this.o_cur_season_winField = value; } }
    public int o_cur_season_lose { get { return this.o_cur_season_loseField; } set { this.o_cur_season_loseField = value; } }
    public int o_cur_day_win { get { return this.o_cur_day_winField; } set { this.o_cur_day_winField = value; } }
    public int o_cur_day_lose { get { return this.o_cur_day_loseField; } set { this.o_cur_day_loseField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public int o_is_honor_point_updated { get { return this.o_is_honor_point_updatedField; } set { this.o_is_honor_point_updatedField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int o_add_medal { get { return this.o_add_medalField; } set { this.o_add_medalField = value; } }
    public int o_is_day_changed { get { return this.o_is_day_changedField; } set { this.o_is_day_changedField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return this.o_before_clan_scoreField; } set { this.o_before_clan_scoreField = value; } }
}
