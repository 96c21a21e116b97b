using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class char_party_info {
    private long char_noField;
    private int group_noField;
    private int slot_noField;
    
    public char_party_info() {
    }
    
    public long char_no { get { return this.char_noField; } set { this.char_noField = value; } }
    public int group_no { get { return this.group_noField; } set { this.group_noField = value; } }
    public int slot_no { get { return this.slot_noField; } set { this.slot_noField = value; } }
}
