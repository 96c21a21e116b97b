using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_name_change {
    private int o_resultField;
    private ulong o_cur_clan_scoreField;
    private string o_old_clan_nameField;
    
    public o_clan_name_change() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public ulong o_cur_clan_score { get { return this.o_cur_clan_scoreField; } set { this.o_cur_clan_scoreField = value; } }
    public string o_old_clan_name { get { return this.o_old_clan_nameField; } set { this.o_old_clan_nameField = value; } }
}
