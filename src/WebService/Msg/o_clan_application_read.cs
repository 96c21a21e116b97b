using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_application_read {
    private int o_resultField;
    private clanner_info[] applsField;
    
    public o_clan_application_read() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public clanner_info[] appls { get { return this.applsField; } set { this.applsField = value; } }
}
