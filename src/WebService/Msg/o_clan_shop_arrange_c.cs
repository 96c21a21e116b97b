using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_shop_arrange_c {
    private int o_resultField;
    private clan_shop_arrange[] infosField;
    private ulong o_cur_clan_scoreField;
    
    public o_clan_shop_arrange_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public clan_shop_arrange[] infos { get { return this.infosField; } set { this.infosField = value; } }
    public ulong o_cur_clan_score { get { return this.o_cur_clan_scoreField; } set { this.o_cur_clan_scoreField = value; } }
}
