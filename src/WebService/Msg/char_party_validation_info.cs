using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class char_party_validation_info {
    private int slot_noField;
    private long char_noField;
    private int char_indexField;
    
    public char_party_validation_info() {
    }
    
    public int slot_no { get { return this.slot_noField; } set { this.slot_noField = value; } }
    public long char_no { get { return this.char_noField; } set { this.char_noField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
}
