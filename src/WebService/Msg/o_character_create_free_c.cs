using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_create_free_c {
    private int o_resultField;
    private int o_cur_count_dayField;
    private int o_char_indexField;
    private long o_char_noField;
    private int o_remain_secField;
    
    public o_character_create_free_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_count_day { get { return this.o_cur_count_dayField; } set { this.o_cur_count_dayField = value; } }
    public int o_char_index { get { return this.o_char_indexField; } set { this.o_char_indexField = value; } }
    public long o_char_no { get { return this.o_char_noField; } set { this.o_char_noField = value; } }
    public int o_remain_sec { get { return this.o_remain_secField; } set { this.o_remain_secField = value; } }
}
