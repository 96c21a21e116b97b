using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_rune_convert {
    private int o_resultField;
    private int o_made_rune_indexField;
    private int o_made_rune_cntField;
    private long o_cur_moneyField;
    private int o_cur_gemstoneField;
    
    public o_member_rune_convert() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_made_rune_index { get { return this.o_made_rune_indexField; } set { this.o_made_rune_indexField = value; } }
    public int o_made_rune_cnt { get { return this.o_made_rune_cntField; } set { this.o_made_rune_cntField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
