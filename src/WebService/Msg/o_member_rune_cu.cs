using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_rune_cu {
    private int o_resultField;
    private int o_cur_honor_pointField;
    private int o_rune_indexField;
    private int o_cur_rune_countField;
    private int o_cur_gemstoneField;
    
    public o_member_rune_cu() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int o_rune_index { get { return this.o_rune_indexField; } set { this.o_rune_indexField = value; } }
    public int o_cur_rune_count { get { return this.o_cur_rune_countField; } set { this.o_cur_rune_countField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
