using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_transcendence_ud {
    private int o_resultField;
    private long o_current_moneyField;
    private int o_cur_elem_fireField;
    private int o_cur_elem_iceField;
    private int o_cur_elem_electricField;
    private int o_cur_elem_earthField;
    private int o_enchant_level2_eField;
    private int o_cur_gemstoneField;
    
    public o_character_transcendence_ud() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_current_money { get { return this.o_current_moneyField; } set { this.o_current_moneyField = value; } }
    public int o_cur_elem_fire { get { return this.o_cur_elem_fireField; } set { this.o_cur_elem_fireField = value; } }
    public int o_cur_elem_ice { get { return this.o_cur_elem_iceField; } set { this.o_cur_elem_iceField = value; } }
    public int o_cur_elem_electric { get { return this.o_cur_elem_electricField; } set { this.o_cur_elem_electricField = value; } }
    public int o_cur_elem_earth { get { return this.o_cur_elem_earthField; } set { this.o_cur_elem_earthField = value; } }
    public int o_enchant_level2_e { get { return this.o_enchant_level2_eField; } set { this.o_enchant_level2_eField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
