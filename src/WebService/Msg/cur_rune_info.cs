using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class cur_rune_info {
    private int rune_indexField;
    private int rune_countField;
    
    public cur_rune_info() {
    }
    
    public int rune_index { get { return this.rune_indexField; } set { this.rune_indexField = value; } }
    public int rune_count { get { return this.rune_countField; } set { this.rune_countField = value; } }
}
