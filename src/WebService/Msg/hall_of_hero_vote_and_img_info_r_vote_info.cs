using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class hall_of_hero_vote_and_img_info_r_vote_info {
    private long user_noField;
    private double scoreField;
    
    public hall_of_hero_vote_and_img_info_r_vote_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public double score { get { return this.scoreField; } set { this.scoreField = value; } }
}
