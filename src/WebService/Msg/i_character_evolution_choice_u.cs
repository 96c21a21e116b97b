using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_evolution_choice_u {
    private long i_user_noField;
    private int i_char_indexField;
    private long i_char_noField;
    private byte i_choice_noField;
    
    public i_character_evolution_choice_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
    public long i_char_no { get { return this.i_char_noField; } set { this.i_char_noField = value; } }
    public byte i_choice_no { get { return this.i_choice_noField; } set { this.i_choice_noField = value; } }
}
