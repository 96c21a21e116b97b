using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_item_shard_d {
    private int o_resultField;
    private sbyte o_shard_indexField;
    private int o_shard_valueField;
    
    public o_mailbox_item_shard_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public sbyte o_shard_index { get { return this.o_shard_indexField; } set { this.o_shard_indexField = value; } }
    public int o_shard_value { get { return this.o_shard_valueField; } set { this.o_shard_valueField = value; } }
}
