using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_boss_end {
    private long i_game_noField;
    private int i_boss_noField;
    private long i_user_noField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_secField;
    private int i_cur_play_coinField;
    private string xhashField;
    private int i_add_damageField;
    
    public i_clan_boss_end() {
    }
    
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public int i_boss_no { get { return this.i_boss_noField; } set { this.i_boss_noField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public sbyte i_auto_battle_cnt { get { return this.i_auto_battle_cntField; } set { this.i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return this.i_auto_skill_cntField; } set { this.i_auto_skill_cntField = value; } }
    public int i_play_sec { get { return this.i_play_secField; } set { this.i_play_secField = value; } }
    public int i_cur_play_coin { get { return this.i_cur_play_coinField; } set { this.i_cur_play_coinField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public int i_add_damage { get { return this.i_add_damageField; } set { this.i_add_damageField = value; } }
}
