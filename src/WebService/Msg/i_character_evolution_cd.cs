using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_evolution_cd {
    private long i_user_noField;
    private byte currency_typeField;
    private evolution_character_info[] i_char_listField;
    
    public i_character_evolution_cd() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte currency_type { get { return this.currency_typeField; } set { this.currency_typeField = value; } }
    public evolution_character_info[] i_char_list { get { return this.i_char_listField; } set { this.i_char_listField = value; } }
}
