using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_round_end {
    private long i_game_noField;
    private int i_moneyField;
    private int i_scoreField;
    private int i_stage_clearField;
    private int i_user_expField;
    private short i_user_levelField;
    private int i_add_user_expField;
    private long i_user_noField;
    private string xhashField;
    private used_char_info[] i_used_char_listField;
    private sbyte i_revival_cntField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_bonus_expField;
    private int i_add_hero_exp_totalField;
    private float i_play_real_secField;
    private int i_pocket_expField;
    private string i_pub_dataField;
    
    public i_game_round_end() {
    }
    
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public int i_money { get { return this.i_moneyField; } set { this.i_moneyField = value; } }
    public int i_score { get { return this.i_scoreField; } set { this.i_scoreField = value; } }
    public int i_stage_clear { get { return this.i_stage_clearField; } set { this.i_stage_clearField = value; } }
    public int i_user_exp { get { return this.i_user_expField; } set { this.i_user_expField = value; } }
    public short i_user_level { get { return this.i_user_levelField; } set { this.i_user_levelField = value; } }
    public int i_add_user_exp { get { return this.i_add_user_expField; } set { this.i_add_user_expField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public used_char_info[] i_used_char_list { get { return this.i_used_char_listField; } set { this.i_used_char_listField = value; } }
    public sbyte i_revival_cnt { get { return this.i_revival_cntField; } set { this.i_revival_cntField = value; } }
    public sbyte i_auto_battle_cnt { get { return this.i_auto_battle_cntField; } set { this.i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return this.i_auto_skill_cntField; } set { this.i_auto_skill_cntField = value; } }
    public int i_bonus_exp { get { return this.i_bonus_expField; } set { this.i_bonus_expField = value; } }
    public int i_add_hero_exp_total { get { return this.i_add_hero_exp_totalField; } set { this.i_add_hero_exp_totalField = value; } }
    public float i_play_real_sec { get { return this.i_play_real_secField; } set { this.i_play_real_secField = value; } }
    public int i_pocket_exp { get { return this.i_pocket_expField; } set { this.i_pocket_expField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
}
