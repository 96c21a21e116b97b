using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_wave_round_start_v25 {
    private long i_user_noField;
    private int i_mission_indexField;
    private int[] i_used_buff_listField;
    private byte use_gemstoneField;
    
    public i_game_wave_round_start_v25() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
    public int[] i_used_buff_list { get { return this.i_used_buff_listField; } set { this.i_used_buff_listField = value; } }
    public byte use_gemstone { get { return this.use_gemstoneField; } set { this.use_gemstoneField = value; } }
}
