using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_rune_cu_10 {
    private int o_resultField;
    private int o_cur_honor_pointField;
    private int[] made_runesField;
    private int o_cur_gemstoneField;
    private int o_cur_dimension_stoneField;
    
    public o_member_rune_cu_10() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int[] made_runes { get { return this.made_runesField; } set { this.made_runesField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public int o_cur_dimension_stone { get { return this.o_cur_dimension_stoneField; } set { this.o_cur_dimension_stoneField = value; } }
}
