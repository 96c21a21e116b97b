using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class game_round_reward_bygem_db_info {
    private int o_cur_gemstoneField;
    private long o_cur_moneyField;
    private long o_char_noField;
    private int o_cur_rune_countField;
    private int o_cur_elem_ice_pointField;
    private int o_cur_elem_electric_pointField;
    private int o_cur_elem_earth_pointField;
    private int o_cur_elem_fire_pointField;
    private int o_cur_karmaField;
    private int o_cur_luck_box_L1Field;
    private int o_cur_luck_box_L2Field;
    private int o_cur_luck_box_L3Field;
    private int o_cur_weapon_enchant_stoneField;
    private int o_cur_armor_enchant_stoneField;
    private int o_cur_acc_enchant_stoneField;
    private long o_item_noField;
    private int o_cur_exp_potion1Field;
    private int o_cur_exp_potion2Field;
    private int o_cur_exp_potion3Field;
    private game_round_reward_bygem_db_info_item_info o_item_infoField;
    
    public game_round_reward_bygem_db_info() {
    }
    
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public long o_char_no { get { return this.o_char_noField; } set { this.o_char_noField = value; } }
    public int o_cur_rune_count { get { return this.o_cur_rune_countField; } set { this.o_cur_rune_countField = value; } }
    public int o_cur_elem_ice_point { get { return this.o_cur_elem_ice_pointField; } set { this.o_cur_elem_ice_pointField = value; } }
    public int o_cur_elem_electric_point { get { return this.o_cur_elem_electric_pointField; } set { this.o_cur_elem_electric_pointField = value; } }
    public int o_cur_elem_earth_point { get { return this.o_cur_elem_earth_pointField; } set { this.o_cur_elem_earth_pointField = value; } }
    public int o_cur_elem_fire_point { get { return this.o_cur_elem_fire_pointField; } set { this.o_cur_elem_fire_pointField = value; } }
    public int o_cur_karma { get { return this.o_cur_karmaField; } set { this.o_cur_karmaField = value; } }
    public int o_cur_luck_box_L1 { get { return this.o_cur_luck_box_L1Field; } set { this.o_cur_luck_box_L1Field = value; } }
    public int o_cur_luck_box_L2 { get { return this.o_cur_luck_box_L2Field; } set { this.o_cur_luck_box_L2Field = value; } }
    public int o_cur_luck_box_L3 { get { return this.o_cur_luck_box_L3Field; } set { this.o_cur_luck_box_L3Field = value; } }
    public int o_cur_weapon_enchant_stone { get { return this.o_cur_weapon_enchant_stoneField; } set { this.o_cur_weapon_enchant_stoneField = value; } }
    public int o_cur_armor_enchant_stone { get { return this.o_cur_armor_enchant_stoneField; } set { this.o_cur_armor_enchant_stoneField = value; } }
    public int o_cur_acc_enchant_stone { get { return this.o_cur_acc_enchant_stoneField; } set { this.o_cur_acc_enchant_stoneField = value; } }
    public long o_item_no { get { return this.o_item_noField; } set { this.o_item_noField = value; } }
    public int o_cur_exp_potion1 { get { return this.o_cur_exp_potion1Field; } set { this.o_cur_exp_potion1Field = value; } }
    public int o_cur_exp_potion2 { get { return this.o_cur_exp_potion2Field; } set { this.o_cur_exp_potion2Field = value; } }
    public int o_cur_exp_potion3 { get { return this.o_cur_exp_potion3Field; } set { this.o_cur_exp_potion3Field = value; } }
    public game_round_reward_bygem_db_info_item_info o_item_info { get { return this.o_item_infoField; } set { this.o_item_infoField = value; } }
}
