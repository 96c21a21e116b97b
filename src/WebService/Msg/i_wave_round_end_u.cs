using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_wave_round_end_u {
    private long i_user_noField;
    private long i_game_noField;
    private byte i_stage_noField;
    private byte i_cleared_stageField;
    private uint i_add_honor_pointField;
    private sbyte i_revive_cntField;
    private sbyte i_hp_potion_cntField;
    private System.DateTime i_game_start_timeField;
    
    public i_wave_round_end_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public byte i_stage_no { get { return this.i_stage_noField; } set { this.i_stage_noField = value; } }
    public byte i_cleared_stage { get { return this.i_cleared_stageField; } set { this.i_cleared_stageField = value; } }
    public uint i_add_honor_point { get { return this.i_add_honor_pointField; } set { this.i_add_honor_pointField = value; } }
    public sbyte i_revive_cnt { get { return this.i_revive_cntField; } set { this.i_revive_cntField = value; } }
    public sbyte i_hp_potion_cnt { get { return this.i_hp_potion_cntField; } set { this.i_hp_potion_cntField = value; } }
    public System.DateTime i_game_start_time { get { return this.i_game_start_timeField; } set { this.i_game_start_timeField = value; } }
}
