using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_rune_r {
    private int o_resultField;
    private char_rune_info[] char_rune_listField;
    
    public o_character_rune_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public char_rune_info[] char_rune_list { get { return this.char_rune_listField; } set { this.char_rune_listField = value; } }
}
