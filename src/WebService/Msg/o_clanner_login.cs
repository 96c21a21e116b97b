using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clanner_login {
    private int o_resultField;
    private int o_clan_noField;
    private string o_clan_nameField;
    private int o_mark_iconField;
    private int o_mark_backField;
    private System.DateTime o_attend_dateField;
    private System.DateTime o_reward_date_1Field;
    private int o_clan_joinedField;
    private int o_clan_appl_submmittedField;
    private int o_clanner_gradeField;
    private int o_clanner_vetoField;
    private int o_is_mail_readField;
    
    public o_clanner_login() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_clan_no { get { return this.o_clan_noField; } set { this.o_clan_noField = value; } }
    public string o_clan_name { get { return this.o_clan_nameField; } set { this.o_clan_nameField = value; } }
    public int o_mark_icon { get { return this.o_mark_iconField; } set { this.o_mark_iconField = value; } }
    public int o_mark_back { get { return this.o_mark_backField; } set { this.o_mark_backField = value; } }
    public System.DateTime o_attend_date { get { return this.o_attend_dateField; } set { this.o_attend_dateField = value; } }
    public System.DateTime o_reward_date_1 { get { return this.o_reward_date_1Field; } set { this.o_reward_date_1Field = value; } }
    public int o_clan_joined { get { return this.o_clan_joinedField; } set { this.o_clan_joinedField = value; } }
    public int o_clan_appl_submmitted { get { return this.o_clan_appl_submmittedField; } set { this.o_clan_appl_submmittedField = value; } }
    public int o_clanner_grade { get { return this.o_clanner_gradeField; } set { this.o_clanner_gradeField = value; } }
    public int o_clanner_veto { get { return this.o_clanner_vetoField; } set { this.o_clanner_vetoField = value; } }
    public int o_is_mail_read { get { return this.o_is_mail_readField; } set { this.o_is_mail_readField = value; } }
}
