using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_application_submit_or_join {
    private int o_resultField;
    private int o_joinedField;
    private int o_submittedField;
    
    public o_clan_application_submit_or_join() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_joined { get { return this.o_joinedField; } set { this.o_joinedField = value; } }
    public int o_submitted { get { return this.o_submittedField; } set { this.o_submittedField = value; } }
}
