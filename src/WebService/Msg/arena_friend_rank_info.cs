using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class arena_friend_rank_info {
    private long user_noField;
    private int rankField;
    private string pub_dataField;
    
    public arena_friend_rank_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int rank { get { return this.rankField; } set { this.rankField = value; } }
    public string pub_data { get { return this.pub_dataField; } set { this.pub_dataField = value; } }
}
