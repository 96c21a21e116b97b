using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_war_round_end {
    private string xhashField;
    private long i_user_noField;
    private int i_cur_seasonField;
    private int i_clan_war_dayField;
    private byte i_stage_clearField;
    private long i_target_user_noField;
    private int i_auto_battle_cntField;
    private int i_auto_skill_cntField;
    private long i_game_noField;
    private int i_cur_play_coinField;
    private string i_pub_dataField;
    private int i_play_real_secField;
    
    public i_clan_war_round_end() {
    }
    
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_cur_season { get { return this.i_cur_seasonField; } set { this.i_cur_seasonField = value; } }
    public int i_clan_war_day { get { return this.i_clan_war_dayField; } set { this.i_clan_war_dayField = value; } }
    public byte i_stage_clear { get { return this.i_stage_clearField; } set { this.i_stage_clearField = value; } }
    public long i_target_user_no { get { return this.i_target_user_noField; } set { this.i_target_user_noField = value; } }
    public int i_auto_battle_cnt { get { return this.i_auto_battle_cntField; } set { this.i_auto_battle_cntField = value; } }
    public int i_auto_skill_cnt { get { return this.i_auto_skill_cntField; } set { this.i_auto_skill_cntField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public int i_cur_play_coin { get { return this.i_cur_play_coinField; } set { this.i_cur_play_coinField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
    public int i_play_real_sec { get { return this.i_play_real_secField; } set { this.i_play_real_secField = value; } }
}
