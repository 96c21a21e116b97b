using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_delete {
    private int o_resultField;
    private long o_current_moneyField;
    
    public o_character_delete() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_current_money { get { return this.o_current_moneyField; } set { this.o_current_moneyField = value; } }
}
