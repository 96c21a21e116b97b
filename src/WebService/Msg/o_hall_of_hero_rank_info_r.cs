using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_hall_of_hero_rank_info_r {
    private int o_resultField;
    private int o_my_rankField;
    private int o_my_vote_countField;
    private hall_of_hero_rank_info_r_rank_info[] o_rank_infosField;
    
    public o_hall_of_hero_rank_info_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_my_rank { get { return this.o_my_rankField; } set { this.o_my_rankField = value; } }
    public int o_my_vote_count { get { return this.o_my_vote_countField; } set { this.o_my_vote_countField = value; } }
    public hall_of_hero_rank_info_r_rank_info[] o_rank_infos { get { return this.o_rank_infosField; } set { this.o_rank_infosField = value; } }
}
