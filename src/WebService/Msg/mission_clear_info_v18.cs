using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class mission_clear_info_v18 {
    private int group_noField;
    private int last_clear_missionField;
    
    public mission_clear_info_v18() {
    }
    
    public int group_no { get { return this.group_noField; } set { this.group_noField = value; } }
    public int last_clear_mission { get { return this.last_clear_missionField; } set { this.last_clear_missionField = value; } }
}
