using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class char_rune_info {
    private long char_noField;
    private int rune_indexField;
    private int rune_slotField;
    
    public char_rune_info() {
    }
    
    public long char_no { get { return this.char_noField; } set { this.char_noField = value; } }
    public int rune_index { get { return this.rune_indexField; } set { this.rune_indexField = value; } }
    public int rune_slot { get { return this.rune_slotField; } set { this.rune_slotField = value; } }
}
