using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clanner_boss_info_r {
    private int o_resultField;
    private int o_regen_remain_secField;
    private int o_boss_damageField;
    private int o_boss_noField;
    private int o_mission_indexField;
    private int o_reward_cntField;
    private int o_reward_shop_index_1Field;
    private int o_reward_shop_index_2Field;
    private int o_reward_shop_index_3Field;
    private int o_reward_shop_cnt_1Field;
    private int o_reward_shop_cnt_2Field;
    private int o_reward_shop_cnt_3Field;
    private ulong o_boss_regen_guild_pointField;
    private int o_is_clearField;
    private int o_is_skipField;
    private int o_can_rewardField;
    
    public o_clanner_boss_info_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_regen_remain_sec { get { return this.o_regen_remain_secField; } set { this.o_regen_remain_secField = value; } }
    public int o_boss_damage { get { return this.o_boss_damageField; } set { this.o_boss_damageField = value; } }
    public int o_boss_no { get { return this.o_boss_noField; } set { this.o_boss_noField = value; } }
    public int o_mission_index { get { return this.o_mission_indexField; } set { this.o_mission_indexField = value; } }
    public int o_reward_cnt { get { return this.o_reward_cntField; } set { this.o_reward_cntField = value; } }
    public int o_reward_shop_index_1 { get { return this.o_reward_shop_index_1Field; } set { this.o_reward_shop_index_1Field = value; } }
    public int o_reward_shop_index_2 { get { return this.o_reward_shop_index_2Field; } set { this.o_reward_shop_index_2Field = value; } }
    public int o_reward_shop_index_3 { get { return this.o_reward_shop_index_3Field; } set { this.o_reward_shop_index_3Field = value; } }
    public int o_reward_shop_cnt_1 { get { return this.o_reward_shop_cnt_1Field; } set { this.o_reward_shop_cnt_1Field = value; } }
    public int o_reward_shop_cnt_2 { get { return this.o_reward_shop_cnt_2Field; } set { this.o_reward_shop_cnt_2Field = value; } }
    public int o_reward_shop_cnt_3 { get { return this.o_reward_shop_cnt_3Field; } set { this.o_reward_shop_cnt_3Field = value; } }
    public ulong o_boss_regen_guild_point { get { return this.o_boss_regen_guild_pointField; } set { this.o_boss_regen_guild_pointField = value; } }
    public int o_is_clear { get { return this.o_is_clearField; } set { this.o_is_clearField = value; } }
    public int o_is_skip { get { return this.o_is_skipField; } set { this.o_is_skipField = value; } }
    public int o_can_reward { get { return this.o_can_rewardField; } set { this.o_can_rewardField = value; } }
}
