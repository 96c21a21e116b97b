using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_create_buy_10_v18 {
    private int o_resultField;
    private long o_cur_moneyField;
    private character_create_buy_10_v18_char_info[] o_char_infoField;
    private uint o_cur_gemField;
    
    public o_character_create_buy_10_v18() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public character_create_buy_10_v18_char_info[] o_char_info { get { return this.o_char_infoField; } set { this.o_char_infoField = value; } }
    public uint o_cur_gem { get { return this.o_cur_gemField; } set { this.o_cur_gemField = value; } }
}
