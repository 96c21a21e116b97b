using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class mailbox_char_reward_d_char_info {
    private long char_noField;
    private int char_indexField;
    
    public mailbox_char_reward_d_char_info() {
    }
    
    public long char_no { get { return this.char_noField; } set { this.char_noField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
}
