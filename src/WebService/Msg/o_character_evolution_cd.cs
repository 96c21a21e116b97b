using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_evolution_cd {
    private int o_resultField;
    private long o_current_moneyField;
    private long o_char_noField;
    private int o_char_indexField;
    private int o_cur_gemstoneField;
    
    public o_character_evolution_cd() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_current_money { get { return this.o_current_moneyField; } set { this.o_current_moneyField = value; } }
    public long o_char_no { get { return this.o_char_noField; } set { this.o_char_noField = value; } }
    public int o_char_index { get { return this.o_char_indexField; } set { this.o_char_indexField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
