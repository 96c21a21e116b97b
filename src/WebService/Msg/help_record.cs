using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class help_record {
    private long seq_noField;
    private long from_user_noField;
    private long user_noField;
    private int user_levelField;
    private int char_indexField;
    private string nick_nameField;
    
    public help_record() {
    }
    
    public long seq_no { get { return this.seq_noField; } set { this.seq_noField = value; } }
    public long from_user_no { get { return this.from_user_noField; } set { this.from_user_noField = value; } }
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
}
