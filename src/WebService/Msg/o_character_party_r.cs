using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_party_r {
    private int o_resultField;
    private char_party_info[] char_partyField;
    
    public o_character_party_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public char_party_info[] char_party { get { return this.char_partyField; } set { this.char_partyField = value; } }
}
