using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_shop_arrange_r {
    private int o_resultField;
    private System.Collections.Generic.List<clan_shop_arrange> infosField;
    private clan_shop_arrange_r_purchase_info[] o_purchaseListField;
    
    public o_clan_shop_arrange_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public System.Collections.Generic.List<clan_shop_arrange> infos { get { return this.infosField; } set { this.infosField = value; } }
    public clan_shop_arrange_r_purchase_info[] o_purchaseList { get { return this.o_purchaseListField; } set { this.o_purchaseListField = value; } }
}
