using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_party_u_v21 {
    private long i_user_noField;
    private long i_char_noField;
    private byte i_slot_noField;
    private byte i_group_noField;
    private int i_char_indexField;
    private char_party_validation_info[] party_infoField;
    
    public i_character_party_u_v21() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_char_no { get { return this.i_char_noField; } set { this.i_char_noField = value; } }
    public byte i_slot_no { get { return this.i_slot_noField; } set { this.i_slot_noField = value; } }
    public byte i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
    public char_party_validation_info[] party_info { get { return this.party_infoField; } set { this.party_infoField = value; } }
}
