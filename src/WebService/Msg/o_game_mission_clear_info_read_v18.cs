using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_mission_clear_info_read_v18 {
    private int o_resultField;
    private mission_clear_info_v18[] o_mission_clear_infoField;
    
    public o_game_mission_clear_info_read_v18() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public mission_clear_info_v18[] o_mission_clear_info { get { return this.o_mission_clear_infoField; } set { this.o_mission_clear_infoField = value; } }
}
