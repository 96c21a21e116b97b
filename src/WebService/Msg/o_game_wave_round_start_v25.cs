using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_wave_round_start_v25 {
    private int o_resultField;
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    
    public o_game_wave_round_start_v25() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_game_no { get { return this.o_game_noField; } set { this.o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return this.o_game_start_timeField; } set { this.o_game_start_timeField = value; } }
}
