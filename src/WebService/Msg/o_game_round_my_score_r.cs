using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_round_my_score_r {
    private int o_resultField;
    private int o_remain_secField;
    private my_score_info[] my_score_infosField;
    private int o_prev_stage_weekField;
    
    public o_game_round_my_score_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_remain_sec { get { return this.o_remain_secField; } set { this.o_remain_secField = value; } }
    public my_score_info[] my_score_infos { get { return this.my_score_infosField; } set { this.my_score_infosField = value; } }
    public int o_prev_stage_week { get { return this.o_prev_stage_weekField; } set { this.o_prev_stage_weekField = value; } }
}
