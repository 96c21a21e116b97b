using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_war_board {
    private long user_noField;
    private int winField;
    private int loseField;
    private long target_user_noField;
    private int clan_noField;
    private string nick_nameField;
    private string target_nick_nameField;
    
    public clan_war_board() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int win { get { return this.winField; } set { this.winField = value; } }
    public int lose { get { return this.loseField; } set { this.loseField = value; } }
    public long target_user_no { get { return this.target_user_noField; } set { this.target_user_noField = value; } }
    public int clan_no { get { return this.clan_noField; } set { this.clan_noField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public string target_nick_name { get { return this.target_nick_nameField; } set { this.target_nick_nameField = value; } }
}
