using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_recommend_search {
    private int o_resultField;
    private recommend_clan_info[] clan_infosField;
    
    public o_clan_recommend_search() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public recommend_clan_info[] clan_infos { get { return this.clan_infosField; } set { this.clan_infosField = value; } }
}
