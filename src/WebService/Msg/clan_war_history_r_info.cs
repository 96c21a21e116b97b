using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_war_history_r_info {
    private int clan_war_dayField;
    private int winField;
    private int loseField;
    private int member_countField;
    private int target_clan_noField;
    private string target_clan_nameField;
    private int target_mark_iconField;
    private int target_mark_backField;
    private int target_winField;
    private int target_loseField;
    private int target_member_countField;
    
    public clan_war_history_r_info() {
    }
    
    public int clan_war_day { get { return this.clan_war_dayField; } set { this.clan_war_dayField = value; } }
    public int win { get { return this.winField; } set { this.winField = value; } }
    public int lose { get { return this.loseField; } set { this.loseField = value; } }
    public int member_count { get { return this.member_countField; } set { this.member_countField = value; } }
    public int target_clan_no { get { return this.target_clan_noField; } set { this.target_clan_noField = value; } }
    public string target_clan_name { get { return this.target_clan_nameField; } set { this.target_clan_nameField = value; } }
    public int target_mark_icon { get { return this.target_mark_iconField; } set { this.target_mark_iconField = value; } }
    public int target_mark_back { get { return this.target_mark_backField; } set { this.target_mark_backField = value; } }
    public int target_win { get { return this.target_winField; } set { this.target_winField = value; } }
    public int target_lose { get { return this.target_loseField; } set { this.target_loseField = value; } }
    public int target_member_count { get { return this.target_member_countField; } set { this.target_member_countField = value; } }
}
