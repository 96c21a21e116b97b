using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_hall_of_hero_vote_u {
    private int o_resultField;
    private int o_remain_coin_stageField;
    private int o_remain_coin_all_out_warField;
    private int o_remain_coin_battleField;
    private int o_remain_coin_pvpField;
    private int o_remain_coin_waveField;
    private int o_is_refresh_flagField;
    private double o_vote_countField;
    
    public o_hall_of_hero_vote_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_remain_coin_stage { get { return this.o_remain_coin_stageField; } set { this.o_remain_coin_stageField = value; } }
    public int o_remain_coin_all_out_war { get { return this.o_remain_coin_all_out_warField; } set { this.o_remain_coin_all_out_warField = value; } }
    public int o_remain_coin_battle { get { return this.o_remain_coin_battleField; } set { this.o_remain_coin_battleField = value; } }
    public int o_remain_coin_pvp { get { return this.o_remain_coin_pvpField; } set { this.o_remain_coin_pvpField = value; } }
    public int o_remain_coin_wave { get { return this.o_remain_coin_waveField; } set { this.o_remain_coin_waveField = value; } }
    public int o_is_refresh_flag { get { return this.o_is_refresh_flagField; } set { this.o_is_refresh_flagField = value; } }
    public double o_vote_count { get { return this.o_vote_countField; } set { this.o_vote_countField = value; } }
}
