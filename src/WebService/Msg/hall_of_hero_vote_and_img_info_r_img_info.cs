using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class hall_of_hero_vote_and_img_info_r_img_info {
    private long user_noField;
    private int img_visibleField;
    private string img_link_urlField;
    
    public hall_of_hero_vote_and_img_info_r_img_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int img_visible { get { return this.img_visibleField; } set { this.img_visibleField = value; } }
    public string img_link_url { get { return this.img_link_urlField; } set { this.img_link_urlField = value; } }
}
