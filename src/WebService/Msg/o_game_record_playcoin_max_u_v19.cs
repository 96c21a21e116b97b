using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_record_playcoin_max_u_v19 {
    private int o_resultField;
    private int o_cur_friendship_pointField;
    private int o_cur_play_coinField;
    private long o_passed_secField;
    private uint o_cur_gem_stoneField;
    
    public o_game_record_playcoin_max_u_v19() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_friendship_point { get { return this.o_cur_friendship_pointField; } set { this.o_cur_friendship_pointField = value; } }
    public int o_cur_play_coin { get { return this.o_cur_play_coinField; } set { this.o_cur_play_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public uint o_cur_gem_stone { get { return this.o_cur_gem_stoneField; } set { this.o_cur_gem_stoneField = value; } }
}
