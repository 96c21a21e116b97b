using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_random_levelexp_u {
    private int o_resultField;
    private long o_char_noField;
    private int o_char_level_eField;
    private int o_char_exp_eField;
    private uint o_remain_gemstoneField;
    
    public o_character_random_levelexp_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_char_no { get { return this.o_char_noField; } set { this.o_char_noField = value; } }
    public int o_char_level_e { get { return this.o_char_level_eField; } set { this.o_char_level_eField = value; } }
    public int o_char_exp_e { get { return this.o_char_exp_eField; } set { this.o_char_exp_eField = value; } }
    public uint o_remain_gemstone { get { return this.o_remain_gemstoneField; } set { this.o_remain_gemstoneField = value; } }
}
