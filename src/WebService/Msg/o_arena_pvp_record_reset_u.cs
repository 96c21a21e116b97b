using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_arena_pvp_record_reset_u {
    private int o_resultField;
    private int o_pvp_weekField;
    private int o_win_cntField;
    private int o_lose_cntField;
    private int o_draw_cntField;
    
    public o_arena_pvp_record_reset_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_pvp_week { get { return this.o_pvp_weekField; } set { this.o_pvp_weekField = value; } }
    public int o_win_cnt { get { return this.o_win_cntField; } set { this.o_win_cntField = value; } }
    public int o_lose_cnt { get { return this.o_lose_cntField; } set { this.o_lose_cntField = value; } }
    public int o_draw_cnt { get { return this.o_draw_cntField; } set { this.o_draw_cntField = value; } }
}
