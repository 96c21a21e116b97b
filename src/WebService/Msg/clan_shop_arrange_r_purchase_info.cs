using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_shop_arrange_r_purchase_info {
    private string shop_typeField;
    private int shop_indexField;
    private long purchase_cntField;
    
    public clan_shop_arrange_r_purchase_info() {
    }
    
    public string shop_type { get { return this.shop_typeField; } set { this.shop_typeField = value; } }
    public int shop_index { get { return this.shop_indexField; } set { this.shop_indexField = value; } }
    public long purchase_cnt { get { return this.purchase_cntField; } set { this.purchase_cntField = value; } }
}
