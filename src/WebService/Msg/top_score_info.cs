using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class top_score_info {
    private string nick_nameField;
    private int scoreField;
    private string pub_dataField;
    
    public top_score_info() {
    }
    
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public int score { get { return this.scoreField; } set { this.scoreField = value; } }
    public string pub_data { get { return this.pub_dataField; } set { this.pub_dataField = value; } }
}
