using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_event_dungeon_round_end {
    private long i_game_noField;
    private long i_user_noField;
    private int i_cleared_stageField;
    private int i_group_noField;
    private int i_mission_indexField;
    private string xhashField;
    private sbyte i_revival_cntField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;
    private long i_moneyField;
    private int i_play_coinField;
    private byte use_gemstoneField;
    
    public i_game_event_dungeon_round_end() {
    }
    
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_cleared_stage { get { return this.i_cleared_stageField; } set { this.i_cleared_stageField = value; } }
    public int i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public sbyte i_revival_cnt { get { return this.i_revival_cntField; } set { this.i_revival_cntField = value; } }
    public sbyte i_auto_battle_cnt { get { return this.i_auto_battle_cntField; } set { this.i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return this.i_auto_skill_cntField; } set { this.i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return this.i_play_real_secField; } set { this.i_play_real_secField = value; } }
    public long i_money { get { return this.i_moneyField; } set { this.i_moneyField = value; } }
    public int i_play_coin { get { return this.i_play_coinField; } set { this.i_play_coinField = value; } }
    public byte use_gemstone { get { return this.use_gemstoneField; } set { this.use_gemstoneField = value; } }
}
