using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_quest_progress_d {
    private int o_resultField;
    private long o_cur_moneyField;
    private int o_cur_karmaField;
    private int o_cur_honorField;
    private int o_is_changed_loyaltyField;
    private uint o_cur_loyaltyField;
    private int o_is_changed_staminaField;
    private int o_cur_play_coinField;
    private long o_passed_secField;
    private uint o_cur_gemField;
    private int o_cur_dimension_stoneField;
    
    public o_quest_progress_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public int o_cur_karma { get { return this.o_cur_karmaField; } set { this.o_cur_karmaField = value; } }
    public int o_cur_honor { get { return this.o_cur_honorField; } set { this.o_cur_honorField = value; } }
    public int o_is_changed_loyalty { get { return this.o_is_changed_loyaltyField; } set { this.o_is_changed_loyaltyField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public int o_is_changed_stamina { get { return this.o_is_changed_staminaField; } set { this.o_is_changed_staminaField = value; } }
    public int o_cur_play_coin { get { return this.o_cur_play_coinField; } set { this.o_cur_play_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public uint o_cur_gem { get { return this.o_cur_gemField; } set { this.o_cur_gemField = value; } }
    public int o_cur_dimension_stone { get { return this.o_cur_dimension_stoneField; } set { this.o_cur_dimension_stoneField = value; } }
}
