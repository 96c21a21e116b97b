using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_siege_end {
    private int o_resultField;
    private int o_add_clan_scoreField;
    private ulong o_cur_clan_scoreField;
    private uint o_cur_user_loyaltyField;
    private ulong o_cur_user_scoreField;
    private int o_cur_siege_user_scoreField;
    private int o_state_remain_secField;
    private int o_cur_siege_scoreField;
    private int o_siege_castle_noField;
    private byte o_stateField;
    
    public o_clan_siege_end() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_add_clan_score { get { return this.o_add_clan_scoreField; } set { this.o_add_clan_scoreField = value; } }
    public ulong o_cur_clan_score { get { return this.o_cur_clan_scoreField; } set { this.o_cur_clan_scoreField = value; } }
    public uint o_cur_user_loyalty { get { return this.o_cur_user_loyaltyField; } set { this.o_cur_user_loyaltyField = value; } }
    public ulong o_cur_user_score { get { return this.o_cur_user_scoreField; } set { this.o_cur_user_scoreField = value; } }
    public int o_cur_siege_user_score { get { return this.o_cur_siege_user_scoreField; } set { this.o_cur_siege_user_scoreField = value; } }
    public int o_state_remain_sec { get { return this.o_state_remain_secField; } set { this.o_state_remain_secField = value; } }
    public int o_cur_siege_score { get { return this.o_cur_siege_scoreField; } set { this.o_cur_siege_scoreField = value; } }
    public int o_siege_castle_no { get { return this.o_siege_castle_noField; } set { this.o_siege_castle_noField = value; } }
    public byte o_state { get { return this.o_stateField; } set { this.o_stateField = value; } }
}
