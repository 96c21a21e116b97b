using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_item_billing_purchase_delete_c {
    private long i_user_noField;
    private string purchaseDataField;
    private string signatureField;
    private int platform_typeField;
    private string platform_user_idField;
    
    public i_item_billing_purchase_delete_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string purchaseData { get { return this.purchaseDataField; } set { this.purchaseDataField = value; } }
    public string signature { get { return this.signatureField; } set { this.signatureField = value; } }
    public int platform_type { get { return this.platform_typeField; } set { this.platform_typeField = value; } }
    public string platform_user_id { get { return this.platform_user_idField; } set { this.platform_user_idField = value; } }
}
