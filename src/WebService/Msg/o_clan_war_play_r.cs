using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_war_play_r {
    private int o_resultField;
    private int o_day_winField;
    private int o_day_loseField;
    private int o_season_winField;
    private int o_season_loseField;
    private clan_war_play_r_info[] o_infosField;
    
    public o_clan_war_play_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_day_win { get { return this.o_day_winField; } set { this.o_day_winField = value; } }
    public int o_day_lose { get { return this.o_day_loseField; } set { this.o_day_loseField = value; } }
    public int o_season_win { get { return this.o_season_winField; } set { this.o_season_winField = value; } }
    public int o_season_lose { get { return this.o_season_loseField; } set { this.o_season_loseField = value; } }
    public clan_war_play_r_info[] o_infos { get { return this.o_infosField; } set { this.o_infosField = value; } }
}
