using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class quest_progress_r_quest_info {
    private int quest_indexField;
    private string quest_infoField;
    private System.DateTime ipt_timeField;
    
    public quest_progress_r_quest_info() {
    }
    
    public int quest_index { get { return this.quest_indexField; } set { this.quest_indexField = value; } }
    public string quest_info { get { return this.quest_infoField; } set { this.quest_infoField = value; } }
    public System.DateTime ipt_time { get { return this.ipt_timeField; } set { this.ipt_timeField = value; } }
}
