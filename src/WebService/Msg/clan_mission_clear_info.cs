using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_mission_clear_info {
    private int mission_indexField;
    private System.DateTime udt_dateField;
    private int play_secField;
    private string public_dataField;
    
    public clan_mission_clear_info() {
    }
    
    public int mission_index { get { return this.mission_indexField; } set { this.mission_indexField = value; } }
    public System.DateTime udt_date { get { return this.udt_dateField; } set { this.udt_dateField = value; } }
    public int play_sec { get { return this.play_secField; } set { this.play_secField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
}
