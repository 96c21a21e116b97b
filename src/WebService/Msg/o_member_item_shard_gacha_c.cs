using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_item_shard_gacha_c {
    private int o_resultField;
    private item_shard_info[] o_shard_infosField;
    private int o_dimension_stoneField;
    
    public o_member_item_shard_gacha_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public item_shard_info[] o_shard_infos { get { return this.o_shard_infosField; } set { this.o_shard_infosField = value; } }
    public int o_dimension_stone { get { return this.o_dimension_stoneField; } set { this.o_dimension_stoneField = value; } }
}
