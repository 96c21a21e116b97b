using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_war_r {
    private int o_resultField;
    private int o_target_clan_noField;
    private string o_target_clan_nameField;
    private int o_day_winField;
    private int o_day_loseField;
    private int o_season_winField;
    private int o_season_loseField;
    private int o_need_rewardField;
    private int o_cur_seasonField;
    private int o_clan_war_dayField;
    private int o_remain_day_secField;
    private int o_target_mark_iconField;
    private int o_target_mark_backField;
    private int o_need_day_rewardField;
    private double o_remain_season_secField;
    
    public o_clan_war_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_target_clan_no { get { return this.o_target_clan_noField; } set { this.o_target_clan_noField = value; } }
    public string o_target_clan_name { get { return this.o_target_clan_nameField; } set { this.o_target_clan_nameField = value; } }
    public int o_day_win { get { return this.o_day_winField; } set { this.o_day_winField = value; } }
    public int o_day_lose { get { return this.o_day_loseField; } set { this.o_day_loseField = value; } }
    public int o_season_win { get { return this.o_season_winField; } set { this.o_season_winField = value; } }
    public int o_season_lose { get { return this.o_season_loseField; } set { this.o_season_loseField = value; } }
    public int o_need_reward { get { return this.o_need_rewardField; } set { this.o_need_rewardField = value; } }
    public int o_cur_season { get { return this.o_cur_seasonField; } set { this.o_cur_seasonField = value; } }
    public int o_clan_war_day { get { return this.o_clan_war_dayField; } set { this.o_clan_war_dayField = value; } }
    public int o_remain_day_sec { get { return this.o_remain_day_secField; } set { this.o_remain_day_secField = value; } }
    public int o_target_mark_icon { get { return this.o_target_mark_iconField; } set { this.o_target_mark_iconField = value; } }
    public int o_target_mark_back { get { return this.o_target_mark_backField; } set { this.o_target_mark_backField = value; } }
    public int o_need_day_reward { get { return this.o_need_day_rewardField; } set { this.o_need_day_rewardField = value; } }
    public double o_remain_season_sec { get { return this.o_remain_season_secField; } set { this.o_remain_season_secField = value; } }
}
