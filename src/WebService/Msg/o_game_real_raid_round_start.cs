using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_real_raid_round_start {
    private int o_resultField;
    private long o_game_noField;
    private int o_p_coin_rField;
    private long o_passed_sec_rField;
    private int o_p_coin_mField;
    private long o_passed_sec_mField;
    private int o_cur_gemstoneField;
    
    public o_game_real_raid_round_start() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_game_no { get { return this.o_game_noField; } set { this.o_game_noField = value; } }
    public int o_p_coin_r { get { return this.o_p_coin_rField; } set { this.o_p_coin_rField = value; } }
    public long o_passed_sec_r { get { return this.o_passed_sec_rField; } set { this.o_passed_sec_rField = value; } }
    public int o_p_coin_m { get { return this.o_p_coin_mField; } set { this.o_p_coin_mField = value; } }
    public long o_passed_sec_m { get { return this.o_passed_sec_mField; } set { this.o_passed_sec_mField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
