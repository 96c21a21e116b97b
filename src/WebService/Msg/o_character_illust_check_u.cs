using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_illust_check_u {
    private int o_resultField;
    private string o_char_illust_newField;
    
    public o_character_illust_check_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public string o_char_illust_new { get { return this.o_char_illust_newField; } set { this.o_char_illust_newField = value; } }
}
