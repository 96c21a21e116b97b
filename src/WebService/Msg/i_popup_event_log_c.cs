using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_popup_event_log_c {
    private long i_user_noField;
    private uint i_user_levelField;
    private uint i_user_expField;
    private int i_max_stage_noField;
    private int i_play_coinField;
    private int i_friendship_pointField;
    private int i_honor_pointField;
    private uint i_gemstoneField;
    private long i_moneyField;
    private System.DateTime i_popup_event_open_timeField;
    private string i_popup_event_idField;
    private int i_popup_open_conditionField;
    private int i_popup_open_resultField;
    private int i_popup_open_positionField;
    private int i_mission_indexField;
    private long i_tran_noField;
    
    public i_popup_event_log_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public uint i_user_level { get { return this.i_user_levelField; } set { this.i_user_levelField = value; } }
    public uint i_user_exp { get { return this.i_user_expField; } set { this.i_user_expField = value; } }
    public int i_max_stage_no { get { return this.i_max_stage_noField; } set { this.i_max_stage_noField = value; } }
    public int i_play_coin { get { return this.i_play_coinField; } set { this.i_play_coinField = value; } }
    public int i_friendship_point { get { return this.i_friendship_pointField; } set { this.i_friendship_pointField = value; } }
    public int i_honor_point { get { return this.i_honor_pointField; } set { this.i_honor_pointField = value; } }
    public uint i_gemstone { get { return this.i_gemstoneField; } set { this.i_gemstoneField = value; } }
    public long i_money { get { return this.i_moneyField; } set { this.i_moneyField = value; } }
    public System.DateTime i_popup_event_open_time { get { return this.i_popup_event_open_timeField; } set { this.i_popup_event_open_timeField = value; } }
    public string i_popup_event_id { get { return this.i_popup_event_idField; } set { this.i_popup_event_idField = value; } }
    public int i_popup_open_condition { get { return this.i_popup_open_conditionField; } set { this.i_popup_open_conditionField = value; } }
    public int i_popup_open_result { get { return this.i_popup_open_resultField; } set { this.i_popup_open_resultField = value; } }
    public int i_popup_open_position { get { return this.i_popup_open_positionField; } set { this.i_popup_open_positionField = value; } }
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
    public long i_tran_no { get { return this.i_tran_noField; } set { this.i_tran_noField = value; } }
}
