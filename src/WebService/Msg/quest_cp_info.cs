using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class quest_cp_info {
    private int quest_indexField;
    private System.DateTime end_timeField;
    
    public quest_cp_info() {
    }
    
    public int quest_index { get { return this.quest_indexField; } set { this.quest_indexField = value; } }
    public System.DateTime end_time { get { return this.end_timeField; } set { this.end_timeField = value; } }
}
