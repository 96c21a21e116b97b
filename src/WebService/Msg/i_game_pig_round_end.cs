using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_pig_round_end {
    private long i_game_noField;
    private long i_user_noField;
    private int i_cleared_stageField;
    private string xhashField;
    private sbyte i_revival_cntField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;
    
    public i_game_pig_round_end() {
    }
    
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_cleared_stage { get { return this.i_cleared_stageField; } set { this.i_cleared_stageField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public sbyte i_revival_cnt { get { return this.i_revival_cntField; } set { this.i_revival_cntField = value; } }
    public sbyte i_auto_battle_cnt { get { return this.i_auto_battle_cntField; } set { this.i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return this.i_auto_skill_cntField; } set { this.i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return this.i_play_real_secField; } set { this.i_play_real_secField = value; } }
}
