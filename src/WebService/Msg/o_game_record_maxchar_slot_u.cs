using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_record_maxchar_slot_u {
    private int o_resultField;
    private uint o_cur_max_char_slotField;
    private uint o_cur_gem_stoneField;
    
    public o_game_record_maxchar_slot_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public uint o_cur_max_char_slot { get { return this.o_cur_max_char_slotField; } set { this.o_cur_max_char_slotField = value; } }
    public uint o_cur_gem_stone { get { return this.o_cur_gem_stoneField; } set { this.o_cur_gem_stoneField = value; } }
}
