using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_current_party_char_infos_r {
    private int o_resultField;
    private string o_nick_nameField;
    private int o_user_levelField;
    private int o_clan_noField;
    private string o_clan_nameField;
    private int o_mark_backField;
    private int o_mark_iconField;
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
    
    public o_current_party_char_infos_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public string o_nick_name { get { return this.o_nick_nameField; } set { this.o_nick_nameField = value; } }
    public int o_user_level { get { return this.o_user_levelField; } set { this.o_user_levelField = value; } }
    public int o_clan_no { get { return this.o_clan_noField; } set { this.o_clan_noField = value; } }
    public string o_clan_name { get { return this.o_clan_nameField; } set { this.o_clan_nameField = value; } }
    public int o_mark_back { get { return this.o_mark_backField; } set { this.o_mark_backField = value; } }
    public int o_mark_icon { get { return this.o_mark_iconField; } set { this.o_mark_iconField = value; } }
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
}
