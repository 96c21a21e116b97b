using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_attribute_round_start {
    private int o_resultField;
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private long o_cur_moneyField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private int o_cur_honor_pointField;
    private int o_cur_gemstoneField;
    
    public o_game_attribute_round_start() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_game_no { get { return this.o_game_noField; } set { this.o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return this.o_game_start_timeField; } set { this.o_game_start_timeField = value; } }
    public member_buff[] o_active_buffs { get { return this.o_active_buffsField; } set { this.o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return this.o_active_eventsField; } set { this.o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return this.o_clan_buffsField; } set { this.o_clan_buffsField = value; } }
    public long o_cur_money { get { return this.o_cur_moneyField; } set { this.o_cur_moneyField = value; } }
    public int o_remain_play_coin { get { return this.o_remain_play_coinField; } set { this.o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public int o_cur_honor_point { get { return this.o_cur_honor_pointField; } set { this.o_cur_honor_pointField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
