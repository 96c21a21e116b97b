using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_delete {
    private long i_user_noField;
    private del_char_req[] del_charField;
    
    public i_character_delete() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public del_char_req[] del_char { get { return this.del_charField; } set { this.del_charField = value; } }
}
