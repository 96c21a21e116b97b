using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_period_shop_c {
    private int o_resultField;
    private long o_cur_moneyField;
    private int o_cur_karmaField;
    private int o_cur_honorField;
    private int o_cur_staminaField;
    private long o_passed_secField;
    private int o_remain_countField;
    private int o_cur_gemstoneField;
    private uint o_cur_soul_stoneField;
    private uint o_cur_rand_evolution_ticketField;
    
    public o_mailbox_period_shop_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public int o_cur_karma { get { return this.o_cur_karmaField; } set { this.o_cur_karmaField = value; } }
    public int o_cur_honor { get { return this.o_cur_honorField; } set { this.o_cur_honorField = value; } }
    public int o_cur_stamina { get { return this.o_cur_staminaField; } set { this.o_cur_staminaField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public int o_remain_count { get { return this.o_remain_countField; } set { this.o_remain_countField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public uint o_cur_soul_stone { get { return this.o_cur_soul_stoneField; } set { this.o_cur_soul_stoneField = value; } }
    public uint o_cur_rand_evolution_ticket { get { return this.o_cur_rand_evolution_ticketField; } set { this.o_cur_rand_evolution_ticketField = value; } }
}
