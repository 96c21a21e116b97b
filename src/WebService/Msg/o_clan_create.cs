using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_create {
    private int o_resultField;
    private int o_clan_noField;
    private long o_remain_moneyField;
    
    public o_clan_create() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_clan_no { get { return this.o_clan_noField; } set { this.o_clan_noField = value; } }
    public long o_remain_money { get { return this.o_remain_moneyField; } set { this.o_remain_moneyField = value; } }
}
