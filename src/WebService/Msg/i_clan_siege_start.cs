using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_siege_start {
    private int i_clan_noField;
    private long i_user_noField;
    private int i_mission_indexField;
    private byte i_group_noField;
    private int i_castle_noField;
    private used_char_info[] i_used_char_listField;
    private System.DateTime i_clanner_ipt_timeField;
    
    public i_clan_siege_start() {
    }
    
    public int i_clan_no { get { return this.i_clan_noField; } set { this.i_clan_noField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
    public byte i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public int i_castle_no { get { return this.i_castle_noField; } set { this.i_castle_noField = value; } }
    public used_char_info[] i_used_char_list { get { return this.i_used_char_listField; } set { this.i_used_char_listField = value; } }
    public System.DateTime i_clanner_ipt_time { get { return this.i_clanner_ipt_timeField; } set { this.i_clanner_ipt_timeField = value; } }
}
