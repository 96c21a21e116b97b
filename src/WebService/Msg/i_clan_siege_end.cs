using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_siege_end {
    private int i_clan_noField;
    private long i_user_noField;
    private int i_castle_noField;
    private int i_mission_idxField;
    private int i_add_siege_scoreField;
    private byte i_group_noField;
    private int i_play_secField;
    private byte i_cleared_stageField;
    private string xhashField;
    private string i_pub_dataField;
    private long i_game_noField;
    
    public i_clan_siege_end() {
    }
    
    public int i_clan_no { get { return this.i_clan_noField; } set { this.i_clan_noField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_castle_no { get { return this.i_castle_noField; } set { this.i_castle_noField = value; } }
    public int i_mission_idx { get { return this.i_mission_idxField; } set { this.i_mission_idxField = value; } }
    public int i_add_siege_score { get { return this.i_add_siege_scoreField; } set { this.i_add_siege_scoreField = value; } }
    public byte i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public int i_play_sec { get { return this.i_play_secField; } set { this.i_play_secField = value; } }
    public byte i_cleared_stage { get { return this.i_cleared_stageField; } set { this.i_cleared_stageField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
}
