using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_boss_end {
    private int o_resultField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_boss_damageField;
    private ulong o_after_clan_scoreField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private ulong o_before_clan_scoreField;
    private int o_is_last_damageField;
    
    public o_clan_boss_end() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public int o_boss_damage { get { return this.o_boss_damageField; } set { this.o_boss_damageField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public int o_remain_play_coin { get { return this.o_remain_play_coinField; } set { this.o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public ulong o_before_clan_score { get { return this.o_before_clan_scoreField; } set { this.o_before_clan_scoreField = value; } }
    public int o_is_last_damage { get { return this.o_is_last_damageField; } set { this.o_is_last_damageField = value; } }
}
