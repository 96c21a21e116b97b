using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_siege_start {
    private int o_resultField;
    private int o_state_remain_secField;
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private int o_remain_p_coinField;
    private long o_passed_secField;
    private byte o_stateField;
    
    public o_clan_siege_start() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_state_remain_sec { get { return this.o_state_remain_secField; } set { this.o_state_remain_secField = value; } }
    public long o_game_no { get { return this.o_game_noField; } set { this.o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return this.o_game_start_timeField; } set { this.o_game_start_timeField = value; } }
    public member_buff[] o_active_buffs { get { return this.o_active_buffsField; } set { this.o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return this.o_active_eventsField; } set { this.o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return this.o_clan_buffsField; } set { this.o_clan_buffsField = value; } }
    public int o_remain_p_coin { get { return this.o_remain_p_coinField; } set { this.o_remain_p_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public byte o_state { get { return this.o_stateField; } set { this.o_stateField = value; } }
}
