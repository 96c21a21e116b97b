using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_hall_of_hero_vote_and_img_info_r {
    private long i_user_noField;
    private long[] i_user_list_voteField;
    private long[] i_user_list_imgField;
    
    public i_hall_of_hero_vote_and_img_info_r() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long[] i_user_list_vote { get { return this.i_user_list_voteField; } set { this.i_user_list_voteField = value; } }
    public long[] i_user_list_img { get { return this.i_user_list_imgField; } set { this.i_user_list_imgField = value; } }
}
