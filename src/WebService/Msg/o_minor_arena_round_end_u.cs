using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_minor_arena_round_end_u {
    private int o_resultField;
    private int o_cur_rank_pointField;
    private int o_cur_honor_pointField;
    private int o_win_cntField;
    private int o_defeat_cntField;
    
    public o_minor_arena_round_end_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_rank_point { get { return this.o_cur_rank_pointField; } set { this.o_cur_rank_pointField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int o_win_cnt { get { return this.o_win_cntField; } set { this.o_win_cntField = value; } }
    public int o_defeat_cnt { get { return this.o_defeat_cntField; } set { this.o_defeat_cntField = value; } }
}
