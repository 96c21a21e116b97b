using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_siege_play_info {
    private long user_noField;
    private int try_cntField;
    private int scoreField;
    
    public clan_siege_play_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int try_cnt { get { return this.try_cntField; } set { this.try_cntField = value; } }
    public int score { get { return this.scoreField; } set { this.scoreField = value; } }
}
