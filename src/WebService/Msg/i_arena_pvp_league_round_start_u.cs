using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_arena_pvp_league_round_start_u {
    private long i_user_noField;
    private long i_game_noField;
    private long i_target_user_game_noField;
    private System.DateTime i_game_starttimeField;
    private used_char_info[] i_used_char_listField;
    
    public i_arena_pvp_league_round_start_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public long i_target_user_game_no { get { return this.i_target_user_game_noField; } set { this.i_target_user_game_noField = value; } }
    public System.DateTime i_game_starttime { get { return this.i_game_starttimeField; } set { this.i_game_starttimeField = value; } }
    public used_char_info[] i_used_char_list { get { return this.i_used_char_listField; } set { this.i_used_char_listField = value; } }
}
