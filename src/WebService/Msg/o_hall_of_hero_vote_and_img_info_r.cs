using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_hall_of_hero_vote_and_img_info_r {
    private int o_resultField;
    private hall_of_hero_vote_and_img_info_r_vote_info[] o_vote_infosField;
    private hall_of_hero_vote_and_img_info_r_img_info[] o_img_infosField;
    
    public o_hall_of_hero_vote_and_img_info_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public hall_of_hero_vote_and_img_info_r_vote_info[] o_vote_infos { get { return this.o_vote_infosField; } set { this.o_vote_infosField = value; } }
    public hall_of_hero_vote_and_img_info_r_img_info[] o_img_infos { get { return this.o_img_infosField; } set { this.o_img_infosField = value; } }
}
