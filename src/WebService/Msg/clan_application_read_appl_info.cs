using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_application_read_appl_info {
    private long user_noField;
    private System.DateTime ipt_timeField;
    private string nick_nameField;
    private short user_levelField;
    private int char_indexField;
    
    public clan_application_read_appl_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public System.DateTime ipt_time { get { return this.ipt_timeField; } set { this.ipt_timeField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public short user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
}
