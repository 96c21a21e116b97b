using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_point_reward_d {
    private int o_resultField;
    private long o_cur_moneyField;
    private int o_cur_honor_pointField;
    private int o_karmaField;
    private int o_elem_ice_pointField;
    private int o_elem_electric_pointField;
    private int o_elem_earth_pointField;
    private int o_elem_fire_pointField;
    private int o_cur_friendship_pointField;
    private int o_cur_soul_stampField;
    private int o_cur_gemstoneField;
    private int o_cur_rand_evolution_ticketField;
    private int o_premium_luckybox_keyField;
    private int o_soul_stoneField;
    private int o_dimension_stoneField;
    
    public o_mailbox_point_reward_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int o_karma { get { return this.o_karmaField; } set { this.o_karmaField = value; } }
    public int o_elem_ice_point { get { return this.o_elem_ice_pointField; } set { this.o_elem_ice_pointField = value; } }
    public int o_elem_electric_point { get { return this.o_elem_electric_pointField; } set { this.o_elem_electric_pointField = value; } }
    public int o_elem_earth_point { get { return this.o_elem_earth_pointField; } set { this.o_elem_earth_pointField = value; } }
    public int o_elem_fire_point { get { return this.o_elem_fire_pointField; } set { this.o_elem_fire_pointField = value; } }
    public int o_cur_friendship_point { get { return this.o_cur_friendship_pointField; } set { this.o_cur_friendship_pointField = value; } }
    public int o_cur_soul_stamp { get { return this.o_cur_soul_stampField; } set { this.o_cur_soul_stampField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public int o_cur_rand_evolution_ticket { get { return this.o_cur_rand_evolution_ticketField; } set { this.o_cur_rand_evolution_ticketField = value; } }
    public int o_premium_luckybox_key { get { return this.o_premium_luckybox_keyField; } set { this.o_premium_luckybox_keyField = value; } }
    public int o_soul_stone { get { return this.o_soul_stoneField; } set { this.o_soul_stoneField = value; } }
    public int o_dimension_stone { get { return this.o_dimension_stoneField; } set { this.o_dimension_stoneField = value; } }
}
