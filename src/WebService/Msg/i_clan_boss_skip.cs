using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_boss_skip {
    private long i_user_noField;
    private int i_boss_noField;
    private int i_mission_indexField;
    
    public i_clan_boss_skip() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_boss_no { get { return this.i_boss_noField; } set { this.i_boss_noField = value; } }
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
}
