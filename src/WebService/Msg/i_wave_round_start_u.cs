using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_wave_round_start_u {
    private long i_user_noField;
    private byte i_stage_noField;
    private System.DateTime i_game_start_timeField;
    private long i_game_noField;
    
    public i_wave_round_start_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_stage_no { get { return this.i_stage_noField; } set { this.i_stage_noField = value; } }
    public System.DateTime i_game_start_time { get { return this.i_game_start_timeField; } set { this.i_game_start_timeField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
}
