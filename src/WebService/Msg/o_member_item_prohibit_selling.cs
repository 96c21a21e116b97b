using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_item_prohibit_selling {
    private int o_resultField;
    private byte o_prohibitField;
    
    public o_member_item_prohibit_selling() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public byte o_prohibit { get { return this.o_prohibitField; } set { this.o_prohibitField = value; } }
}
