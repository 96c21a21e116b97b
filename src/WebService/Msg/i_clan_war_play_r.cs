using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_war_play_r {
    private long i_user_noField;
    private int i_cur_seasonField;
    private int i_clan_war_dayField;
    
    public i_clan_war_play_r() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_cur_season { get { return this.i_cur_seasonField; } set { this.i_cur_seasonField = value; } }
    public int i_clan_war_day { get { return this.i_clan_war_dayField; } set { this.i_clan_war_dayField = value; } }
}
