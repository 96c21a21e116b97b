using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class hall_of_hero_rank_info_r_rank_info {
    private long user_noField;
    private string optField;
    private int rankField;
    private int scoreField;
    
    public hall_of_hero_rank_info_r_rank_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public string opt { get { return this.optField; } set { this.optField = value; } }
    public int rank { get { return this.rankField; } set { this.rankField = value; } }
    public int score { get { return this.scoreField; } set { this.scoreField = value; } }
}
