using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_enchant_ud {
    private int o_resultField;
    private long o_current_moneyField;
    private int o_enchant_level_eField;
    private int o_enchant_exp_eField;
    private byte o_enchant_resultField;
    
    public o_character_enchant_ud() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_current_money { get { return this.o_current_moneyField; } set { this.o_current_moneyField = value; } }
    public int o_enchant_level_e { get { return this.o_enchant_level_eField; } set { this.o_enchant_level_eField = value; } }
    public int o_enchant_exp_e { get { return this.o_enchant_exp_eField; } set { this.o_enchant_exp_eField = value; } }
    public byte o_enchant_result { get { return this.o_enchant_resultField; } set { this.o_enchant_resultField = value; } }
}
