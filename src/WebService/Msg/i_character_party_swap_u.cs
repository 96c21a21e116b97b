using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_party_swap_u {
    private long i_user_noField;
    private long i_char_no_1Field;
    private byte i_slot_no_1Field;
    private long i_char_no_2Field;
    private byte i_slot_no_2Field;
    private byte i_group_noField;
    
    public i_character_party_swap_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_char_no_1 { get { return this.i_char_no_1Field; } set { this.i_char_no_1Field = value; } }
    public byte i_slot_no_1 { get { return this.i_slot_no_1Field; } set { this.i_slot_no_1Field = value; } }
    public long i_char_no_2 { get { return this.i_char_no_2Field; } set { this.i_char_no_2Field = value; } }
    public byte i_slot_no_2 { get { return this.i_slot_no_2Field; } set { this.i_slot_no_2Field = value; } }
    public byte i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
}
