using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_minor_arena_battle_user_r {
    private long o_target_user_noField;
    private int o_resultField;
    private int o_user_rmdField;
    private int o_target_rmdField;
    private long o_cur_moneyField;
    private string o_target_nick_nameField;
    private int o_target_rank_pointField;
    private minor_arena_character_info[] char_info_listField;
    private int o_arena_start_flagField;
    private int o_R1Field;
    private int o_R2Field;
    private int o_R3Field;
    private int o_R4Field;
    private int o_B1Field;
    private int o_B2Field;
    private int o_B3Field;
    private int o_B4Field;
    private int o_G1Field;
    private int o_G2Field;
    private int o_G3Field;
    private int o_G4Field;
    private string o_target_victory_messageField;
    private int o_cur_gemstoneField;
    private int o_target_win_cntField;
    private int o_target_defeat_cntField;
    private short o_target_user_levelField;
    
    public o_minor_arena_battle_user_r() {
    }
    
    public long o_target_user_no { get { return this.o_target_user_noField; } set { this.o_target_user_noField = value; } }
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_user_rmd { get { return this.o_user_rmdField; } set { this.o_user_rmdField = value; } }
    public int o_target_rmd { get { return this.o_target_rmdField; } set { this.o_target_rmdField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public string o_target_nick_name { get { return this.o_target_nick_nameField; } set { this.o_target_nick_nameField = value; } }
    public int o_target_rank_point { get { return this.o_target_rank_pointField; } set { this.o_target_rank_pointField = value; } }
    public minor_arena_character_info[] char_info_list { get { return this.char_info_listField; } set { this.char_info_listField = value; } }
    public int o_arena_start_flag { get { return this.o_arena_start_flagField; } set { this.o_arena_start_flagField = value; } }
    public int o_R1 { get { return this.o_R1Field; } set { this.o_R1Field = value; } }
    public int o_R2 { get { return this.o_R2Field; } set { this.o_R2Field = value; } }
    public int o_R3 { get { return this.o_R3Field; } set { this.o_R3Field = value; } }
    public int o_R4 { get { return this.o_R4Field; } set { this.o_R4Field = value; } }
    public int o_B1 { get { return this.o_B1Field; } set { this.o_B1Field = value; } }
    public int o_B2 { get { return this.o_B2Field; } set { this.o_B2Field = value; } }
    public int o_B3 { get { return this.o_B3Field; } set { this.o_B3Field = value; } }
    public int o_B4 { get { return this.o_B4Field; } set { this.o_B4Field = value; } }
    public int o_G1 { get { return this.o_G1Field; } set { this.o_G1Field = value; } }
    public int o_G2 { get { return this.o_G2Field; } set { this.o_G2Field = value; } }
    public int o_G3 { get { return this.o_G3Field; } set { this.o_G3Field = value; } }
    public int o_G4 { get { return this.o_G4Field; } set { this.o_G4Field = value; } }
    public string o_target_victory_message { get { return this.o_target_victory_messageField; } set { this.o_target_victory_messageField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public int o_target_win_cnt { get { return this.o_target_win_cntField; } set { this.o_target_win_cntField = value; } }
    public int o_target_defeat_cnt { get { return this.o_target_defeat_cntField; } set { this.o_target_defeat_cntField = value; } }
    public short o_target_user_level { get { return this.o_target_user_levelField; } set { this.o_target_user_levelField = value; } }
}
