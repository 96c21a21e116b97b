using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class siege_page_info {
    private int castle_noField;
    private long clan_noField;
    private int gradeField;
    private string clan_nameField;
    private int mark_iconField;
    private int mark_backField;
    private int scoreField;
    
    public siege_page_info() {
    }
    
    public int castle_no { get { return this.castle_noField; } set { this.castle_noField = value; } }
    public long clan_no { get { return this.clan_noField; } set { this.clan_noField = value; } }
    public int grade { get { return this.gradeField; } set { this.gradeField = value; } }
    public string clan_name { get { return this.clan_nameField; } set { this.clan_nameField = value; } }
    public int mark_icon { get { return this.mark_iconField; } set { this.mark_iconField = value; } }
    public int mark_back { get { return this.mark_backField; } set { this.mark_backField = value; } }
    public int score { get { return this.scoreField; } set { this.scoreField = value; } }
}
