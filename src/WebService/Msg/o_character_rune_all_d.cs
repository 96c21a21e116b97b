using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_rune_all_d {
    private int o_resultField;
    private long o_cur_moneyField;
    private cur_rune_info[] o_cur_rune_infoField;
    
    public o_character_rune_all_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public cur_rune_info[] o_cur_rune_info { get { return this.o_cur_rune_infoField; } set { this.o_cur_rune_infoField = value; } }
}
