using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_party_group_u {
    private long i_user_noField;
    private byte i_group_noField;
    private byte i_main_group_updateField;
    private byte i_monster_group_updateField;
    
    public i_character_party_group_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public byte i_main_group_update { get { return this.i_main_group_updateField; } set { this.i_main_group_updateField = value; } }
    public byte i_monster_group_update { get { return this.i_monster_group_updateField; } set { this.i_monster_group_updateField = value; } }
}
