using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_evolution_retry_u {
    private int o_resultField;
    private long o_char_noField;
    private int o_char_indexField;
    private int o_cur_gemstoneField;
    private uint o_cur_rand_evolution_ticketField;
    
    public o_character_evolution_retry_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_char_no { get { return this.o_char_noField; } set { this.o_char_noField = value; } }
    public int o_char_index { get { return this.o_char_indexField; } set { this.o_char_indexField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public uint o_cur_rand_evolution_ticket { get { return this.o_cur_rand_evolution_ticketField; } set { this.o_cur_rand_evolution_ticketField = value; } }
}
