using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_levelexp_u {
    private long i_game_noField;
    private long i_user_noField;
    private levelup_character_info[] i_char_listField;
    
    public i_character_levelexp_u() {
    }
    
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public levelup_character_info[] i_char_list { get { return this.i_char_listField; } set { this.i_char_listField = value; } }
}
