using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_minor_arena_round_c {
    private int o_resultField;
    private long o_arena_noField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private int o_cur_gemstoneField;
    
    public o_minor_arena_round_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_arena_no { get { return this.o_arena_noField; } set { this.o_arena_noField = value; } }
    public int o_remain_play_coin { get { return this.o_remain_play_coinField; } set { this.o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
