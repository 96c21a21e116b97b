using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_quest_complete_r {
    private int o_resultField;
    private quest_cp_info[] o_quest_cp_infoField;
    
    public o_quest_complete_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public quest_cp_info[] o_quest_cp_info { get { return this.o_quest_cp_infoField; } set { this.o_quest_cp_infoField = value; } }
}
