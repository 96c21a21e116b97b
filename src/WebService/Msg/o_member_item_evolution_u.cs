using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_item_evolution_u {
    private int o_resultField;
    private long o_moneyField;
    private int o_honor_pointField;
    private sbyte o_use_shard_indexField;
    private int o_shard_valueField;
    private item_info o_item_infoField;
    
    public o_member_item_evolution_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_money { get { return this.o_moneyField; } set { this.o_moneyField = value; } }
    public int o_honor_point { get { return this.o_honor_pointField; } set { this.o_honor_pointField = value; } }
    public sbyte o_use_shard_index { get { return this.o_use_shard_indexField; } set { this.o_use_shard_indexField = value; } }
    public int o_shard_value { get { return this.o_shard_valueField; } set { this.o_shard_valueField = value; } }
    public item_info o_item_info { get { return this.o_item_infoField; } set { this.o_item_infoField = value; } }
}
