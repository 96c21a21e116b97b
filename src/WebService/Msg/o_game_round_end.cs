using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_round_end {
    private int o_resultField;
    private int o_cur_red_pointField;
    private int o_cur_blue_pointField;
    private int o_cur_green_pointField;
    private int o_is_changed_scoreField;
    private long o_moneyField;
    private int o_cur_play_coinField;
    private int o_pocket_expField;
    private int o_is_high_scoreField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private uint o_user_expField;
    private int o_user_levelField;
    
    public o_game_round_end() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_red_point { get { return this.o_cur_red_pointField; } set { this.o_cur_red_pointField = value; } }
    public int o_cur_blue_point { get { return this.o_cur_blue_pointField; } set { this.o_cur_blue_pointField = value; } }
    public int o_cur_green_point { get { return this.o_cur_green_pointField; } set { this.o_cur_green_pointField = value; } }
    public int o_is_changed_score { get { return this.o_is_changed_scoreField; } set { this.o_is_changed_scoreField = value; } }
    public long o_money { get { return this.o_moneyField; } set { this.o_moneyField = value; } }
    public int o_cur_play_coin { get { return this.o_cur_play_coinField; } set { this.o_cur_play_coinField = value; } }
    public int o_pocket_exp { get { return this.o_pocket_expField; } set { this.o_pocket_expField = value; } }
    public int o_is_high_score { get { return this.o_is_high_scoreField; } set { this.o_is_high_scoreField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return this.o_before_clan_scoreField; } set { this.o_before_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public uint o_user_exp { get { return this.o_user_expField; } set { this.o_user_expField = value; } }
    public int o_user_level { get { return this.o_user_levelField; } set { this.o_user_levelField = value; } }
}
