using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class my_score_info {
    private int mission_indexField;
    private int scoreField;
    private float play_secField;
    
    public my_score_info() {
    }
    
    public int mission_index { get { return this.mission_indexField; } set { this.mission_indexField = value; } }
    public int score { get { return this.scoreField; } set { this.scoreField = value; } }
    public float play_sec { get { return this.play_secField; } set { this.play_secField = value; } }
}
