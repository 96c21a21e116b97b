using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class hall_of_hero_top_info {
    private int rankingField;
    private long user_noField;
    private int char_indexField;
    private string nick_nameField;
    
    public hall_of_hero_top_info() {
    }
    
    public int ranking { get { return this.rankingField; } set { this.rankingField = value; } }
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
}
