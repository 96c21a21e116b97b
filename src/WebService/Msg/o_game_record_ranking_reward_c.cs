using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_record_ranking_reward_c {
    private int o_resultField;
    private int o_cur_gemstoneField;
    private int o_cur_dimension_stoneField;
    private int o_is_need_refresh_mailField;
    
    public o_game_record_ranking_reward_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
    public int o_cur_dimension_stone { get { return this.o_cur_dimension_stoneField; } set { this.o_cur_dimension_stoneField = value; } }
    public int o_is_need_refresh_mail { get { return this.o_is_need_refresh_mailField; } set { this.o_is_need_refresh_mailField = value; } }
}
