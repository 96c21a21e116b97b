using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_event_dungeon_round_start {
    private long i_event_keyField;
    private long i_user_noField;
    private int i_mission_indexField;
    private int[] i_used_buff_listField;
    private int i_group_noField;
    private used_char_info[] i_used_char_listField;
    private int i_cur_event_coinField;
    private byte i_continuation_modeField;
    
    public i_game_event_dungeon_round_start() {
    }
    
    public long i_event_key { get { return this.i_event_keyField; } set { this.i_event_keyField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
    public int[] i_used_buff_list { get { return this.i_used_buff_listField; } set { this.i_used_buff_listField = value; } }
    public int i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public used_char_info[] i_used_char_list { get { return this.i_used_char_listField; } set { this.i_used_char_listField = value; } }
    public int i_cur_event_coin { get { return this.i_cur_event_coinField; } set { this.i_cur_event_coinField = value; } }
    public byte i_continuation_mode { get { return this.i_continuation_modeField; } set { this.i_continuation_modeField = value; } }
}
