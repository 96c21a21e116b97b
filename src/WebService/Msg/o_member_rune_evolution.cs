using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_rune_evolution {
    private int o_resultField;
    private int o_cur_honor_pointField;
    private int o_cur_karmaField;
    private int o_made_rune_indexField;
    private int o_made_rune_cntField;
    
    public o_member_rune_evolution() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int o_cur_karma { get { return this.o_cur_karmaField; } set { this.o_cur_karmaField = value; } }
    public int o_made_rune_index { get { return this.o_made_rune_indexField; } set { this.o_made_rune_indexField = value; } }
    public int o_made_rune_cnt { get { return this.o_made_rune_cntField; } set { this.o_made_rune_cntField = value; } }
}
