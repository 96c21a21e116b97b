using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_war_play_r_info {
    private long user_noField;
    private string nick_nameField;
    private short user_levelField;
    private string public_dataField;
    private int char_indexField;
    private int play_countField;
    
    public clan_war_play_r_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public short user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
    public int play_count { get { return this.play_countField; } set { this.play_countField = value; } }
}
