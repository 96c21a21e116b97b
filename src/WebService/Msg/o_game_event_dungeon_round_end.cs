using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_event_dungeon_round_end {
    private int o_resultField;
    private int o_cur_gemstoneField;
    private int o_remain_play_coinField;
    private int o_event_play_countField;
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private ulong o_before_clan_scoreField;
    
    public o_game_event_dungeon_round_end() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public int o_remain_play_coin { get { return this.o_remain_play_coinField; } set { this.o_remain_play_coinField = value; } }
    public int o_event_play_count { get { return this.o_event_play_countField; } set { this.o_event_play_countField = value; } }
    public int o_is_changed_score { get { return this.o_is_changed_scoreField; } set { this.o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public ulong o_before_clan_score { get { return this.o_before_clan_scoreField; } set { this.o_before_clan_scoreField = value; } }
}
