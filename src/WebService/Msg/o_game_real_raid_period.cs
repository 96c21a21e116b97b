using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_real_raid_period {
    private int o_resultField;
    private game_real_raid_period_data_info[] dataField;
    
    public o_game_real_raid_period() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public game_real_raid_period_data_info[] data { get { return this.dataField; } set { this.dataField = value; } }
}
