using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_friend_battle_start_v25 {
    private int o_resultField;
    private long o_game_noField;
    private string o_target_victory_msgField;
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
    private current_party_char_info[] char_infosField;
    private battle_item_info[] equipItem_info_listField;
    private int o_remain_secField;
    
    public o_friend_battle_start_v25() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_game_no { get { return this.o_game_noField; } set { this.o_game_noField = value; } }
    public string o_target_victory_msg { get { return this.o_target_victory_msgField; } set { this.o_target_victory_msgField = value; } }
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
    public current_party_char_info[] char_infos { get { return this.char_infosField; } set { this.char_infosField = value; } }
    public battle_item_info[] equipItem_info_list { get { return this.equipItem_info_listField; } set { this.equipItem_info_listField = value; } }
    public int o_remain_sec { get { return this.o_remain_secField; } set { this.o_remain_secField = value; } }
}
