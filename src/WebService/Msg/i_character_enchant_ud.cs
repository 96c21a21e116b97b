using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_enchant_ud {
    private long i_user_noField;
    private long i_dest_char_noField;
    private int i_dest_char_indexField;
    private byte i_enchant_level_sField;
    private int i_enchant_exp_sField;
    private long[] i_src_char_listField;
    
    public i_character_enchant_ud() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_dest_char_no { get { return this.i_dest_char_noField; } set { this.i_dest_char_noField = value; } }
    public int i_dest_char_index { get { return this.i_dest_char_indexField; } set { this.i_dest_char_indexField = value; } }
    public byte i_enchant_level_s { get { return this.i_enchant_level_sField; } set { this.i_enchant_level_sField = value; } }
    public int i_enchant_exp_s { get { return this.i_enchant_exp_sField; } set { this.i_enchant_exp_sField = value; } }
    public long[] i_src_char_list { get { return this.i_src_char_listField; } set { this.i_src_char_listField = value; } }
}
