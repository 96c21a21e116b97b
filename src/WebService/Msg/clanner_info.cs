using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clanner_info {
    private long user_noField;
    private int clanner_gradeField;
    private System.DateTime ipt_timeField;
    private System.DateTime last_login_timeField;
    private string nick_nameField;
    private short user_levelField;
    private int char_indexField;
    private System.DateTime attend_dateField;
    private System.DateTime prev_attend_dateField;
    private string clanner_messageField;
    private System.DateTime message_upt_dateField;
    private ulong scoreField;
    private byte vetoField;
    private uint loyaltyField;
    private string public_dataField;
    
    public clanner_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int clanner_grade { get { return this.clanner_gradeField; } set { this.clanner_gradeField = value; } }
    public System.DateTime ipt_time { get { return this.ipt_timeField; } set { this.ipt_timeField = value; } }
    public System.DateTime last_login_time { get { return this.last_login_timeField; } set { this.last_login_timeField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public short user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
    public System.DateTime attend_date { get { return this.attend_dateField; } set { this.attend_dateField = value; } }
    public System.DateTime prev_attend_date { get { return this.prev_attend_dateField; } set { this.prev_attend_dateField = value; } }
    public string clanner_message { get { return this.clanner_messageField; } set { this.clanner_messageField = value; } }
    public System.DateTime message_upt_date { get { return this.message_upt_dateField; } set { this.message_upt_dateField = value; } }
    public ulong score { get { return this.scoreField; } set { this.scoreField = value; } }
    public byte veto { get { return this.vetoField; } set { this.vetoField = value; } }
    public uint loyalty { get { return this.loyaltyField; } set { this.loyaltyField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
}
