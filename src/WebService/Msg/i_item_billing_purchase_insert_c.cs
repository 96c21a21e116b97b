using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_item_billing_purchase_insert_c {
    private long i_user_noField;
    private string i_product_idField;
    private string i_shop_typeField;
    
    public i_item_billing_purchase_insert_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string i_product_id { get { return this.i_product_idField; } set { this.i_product_idField = value; } }
    public string i_shop_type { get { return this.i_shop_typeField; } set { this.i_shop_typeField = value; } }
}
