using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clanner_game_play_board {
    private int p_coinField;
    private long passed_secField;
    private string game_typeField;
    
    public clanner_game_play_board() {
    }
    
    public int p_coin { get { return this.p_coinField; } set { this.p_coinField = value; } }
    public long passed_sec { get { return this.passed_secField; } set { this.passed_secField = value; } }
    public string game_type { get { return this.game_typeField; } set { this.game_typeField = value; } }
}
