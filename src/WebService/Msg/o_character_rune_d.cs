using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_rune_d {
    private int o_resultField;
    private int o_extract_rune_indexField;
    private int o_extract_rune_countField;
    private long o_cur_moneyField;
    
    public o_character_rune_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_extract_rune_index { get { return this.o_extract_rune_indexField; } set { this.o_extract_rune_indexField = value; } }
    public int o_extract_rune_count { get { return this.o_extract_rune_countField; } set { this.o_extract_rune_countField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
}
