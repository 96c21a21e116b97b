using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class item_shard_info {
    private sbyte shard_indexField;
    private int shard_valueField;
    
    public item_shard_info() {
    }
    
    public sbyte shard_index { get { return this.shard_indexField; } set { this.shard_indexField = value; } }
    public int shard_value { get { return this.shard_valueField; } set { this.shard_valueField = value; } }
}
