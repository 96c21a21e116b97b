using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class member_login_v25_user_info {
    private long moneyField;
    private int soul_stampField;
    private int elem_fire_pointField;
    private int elem_ice_pointField;
    private int elem_electric_pointField;
    private int elem_earth_pointField;
    private int karmaField;
    private int weapon_enchant_stoneField;
    private int armor_enchant_stoneField;
    private int accessory_enchant_stoneField;
    private uint max_char_slotField;
    private short max_item_slotField;
    private int honor_pointField;
    private int friendship_pointField;
    private int arena_win_cnt_accField;
    private int arena_win_cnt_accmaxField;
    private int arena_win_countField;
    private int arena_defeat_countField;
    private string arena_victory_msgField;
    private int minor_arena_win_countField;
    private int minor_arena_defeat_countField;
    private int pvp_weekField;
    private int pvp_win_cntField;
    private int pvp_lose_cntField;
    private int pvp_draw_cntField;
    private int pvp_total_win_cntField;
    private int pvp_total_lose_cntField;
    private int pvp_total_draw_cntField;
    private int pvp_league_weekField;
    private int pvp_league_win_cntField;
    private int pvp_league_lose_cntField;
    private int pvp_league_draw_cntField;
    private System.DateTime ipt_timeField;
    private string character_illustField;
    private string history_flagsField;
    private int red_pointField;
    private int blue_pointField;
    private int green_pointField;
    private int mileageField;
    private int mileage_totalField;
    private sbyte traning_group_countField;
    private string nick_nameField;
    private uint user_expField;
    private uint gem_stoneField;
    private uint rand_evolution_ticketField;
    private uint soul_stoneField;
    private int user_levelField;
    private int current_group_noField;
    private uint luckybox_keyField;
    private uint dimension_stoneField;
    private int attend_countField;
    private int attend_reward_dateField;
    
    public member_login_v25_user_info() {
    }
    
    public long money { get { return this.moneyField; } set { this.moneyField = value; } }
    public int soul_stamp { get { return this.soul_stampField; } set { this.soul_stampField = value; } }
    public int elem_fire_point { get { return this.elem_fire_pointField; } set { this.elem_fire_pointField = value; } }
    public int elem_ice_point { get { return this.elem_ice_pointField; } set { this.elem_ice_pointField = value; } }
    public int elem_electric_point { get { return this.elem_electric_pointField; } set { this.elem_electric_pointField = value; } }
    public int elem_earth_point { get { return this.elem_earth_pointField; } set { this.elem_earth_pointField = value; } }
    public int karma { get { return this.karmaField; } set { this.karmaField = value; } }
    public int weapon_enchant_stone { get { return this.weapon_enchant_stoneField; } set { this.weapon_enchant_stoneField = value; } }
    public int armor_enchant_stone { get { return this.armor_enchant_stoneField; } set { this.armor_enchant_stoneField = value; } }
    public int accessory_enchant_stone { get { return this.accessory_enchant_stoneField; } set { this.accessory_enchant_stoneField = value; } }
    public uint max_char_slot { get { return this.max_char_slotField; } set { this.max_char_slotField = value; } }
    public short max_item_slot { get { return this.max_item_slotField; } set { this.max_item_slotField = value; } }
    public int honor_point { get { return this.honor_pointField; } set { this.honor_pointField = value; } }
    public int friendship_point { get { return this.friendship_pointField; } set { this.friendship_pointField = value; } }
    public int arena_win_cnt_acc { get { return this.arena_win_cnt_accField; } set { this.arena_win_cnt_accField = value; } }
    public int arena_win_cnt_accmax { get { return this.arena_win_cnt_accmaxField; } set { this.arena_win_cnt_accmaxField = value; } }
    public int arena_win_count { get { return this.arena_win_countField; } set { this.arena_win_countField = value; } }
    public int arena_defeat_count { get { return this.arena_defeat_countField; } set { this.arena_defeat_countField = value; } }
    public string arena_victory_msg { get { return this.arena_victory_msgField; } set { this.arena_victory_msgField = value; } }
    public int minor_arena_win_count { get { return this.minor_arena_win_countField; } set { this.minor_arena_win_countField = value; } }
    public int minor_arena_defeat_count { get { return this.minor_arena_defeat_countField; } set { this.minor_arena_defeat_countField = value; } }
    public int pvp_week { get { return this.pvp_weekField; } set { this.pvp_weekField = value; } }
    public int pvp_win_cnt { get { return this.pvp_win_cntField; } set { this.pvp_win_cntField = value; } }
    public int pvp_lose_cnt { get { return this.pvp_lose_cntField; } set { this.pvp_lose_cntField = value; } }
    public int pvp_draw_cnt { get { return this.pvp_draw_cntField; } set { this.pvp_draw_cntField = value; } }
    public int pvp_total_win_cnt { get { return this.pvp_total_win_cntField; } set { this.pvp_total_win_cntField = value; } }
    public int pvp_total_lose_cnt { get { return this.pvp_total_lose_cntField; } set { this.pvp_total_lose_cntField = value; } }
    public int pvp_total_draw_cnt { get { return this.pvp_total_draw_cntField; } set { this.pvp_total_draw_cntField = value; } }
    public int pvp_league_week { get { return this.pvp_league_weekField; } set { this.pvp_league_weekField = value; } }
    public int pvp_league_win_cnt { get { return this.pvp_league_win_cntField; } set { this.pvp_league_win_cntField = value; } }
    public int pvp_league_lose_cnt { get { return this.pvp_league_lose_cntField; } set { this.pvp_league_lose_cntField = value; } }
    public int pvp_league_draw_cnt { get { return this.pvp_league_draw_cntField; } set { this.pvp_league_draw_cntField = value; } }
    public System.DateTime ipt_time { get { return this.ipt_timeField; } set { this.ipt_timeField = value; } }
    public string character_illust { get { return this.character_illustField; } set { this.character_illustField = value; } }
    public string history_flags { get { return this.history_flagsField; } set { this.history_flagsField = value; } }
    public int red_point { get { return this.red_pointField; } set { this.red_pointField = value; } }
    public int blue_point { get { return this.blue_pointField; } set { this.blue_pointField = value; } }
    public int green_point { get { return this.green_pointField; } set { this.green_pointField = value; } }
    public int mileage { get { return this.mileageField; } set { this.mileageField = value; } }
    public int mileage_total { get { return this.mileage_totalField; } set { this.mileage_totalField = value; } }
    public sbyte traning_group_count { get { return this.traning_group_countField; } set { this.traning_group_countField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public uint user_exp { get { return this.user_expField; } set { this.user_expField = value; } }
    public uint gem_stone { get { return this.gem_stoneField; } set { this.gem_stoneField = value; } }
    public uint rand_evolution_ticket { get { return this.rand_evolution_ticketField; } set { this.rand_evolution_ticketField = value; } }
    public uint soul_stone { get { return this.soul_stoneField; } set { this.soul_stoneField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public int current_group_no { get { return this.current_group_noField; } set { this.current_group_noField = value; } }
    public uint luckybox_key { get { return this.luckybox_keyField; } set { this.luckybox_keyField = value; } }
    public uint dimension_stone { get { return this.dimension_stoneField; } set { this.dimension_stoneField = value; } }
    public int attend_count { get { return this.attend_countField; } set { this.attend_countField = value; } }
    public int attend_reward_date { get { return this.attend_reward_dateField; } set { this.attend_reward_dateField = value; } }
}
