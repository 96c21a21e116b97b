using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_minor_arena_round_start_u {
    private int o_resultField;
    private System.DateTime o_game_start_timeField;
    
    public o_minor_arena_round_start_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public System.DateTime o_game_start_time { get { return this.o_game_start_timeField; } set { this.o_game_start_timeField = value; } }
}
