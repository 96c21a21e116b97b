using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class billing_summary {
    private string shop_typeField;
    private long remain_secField;
    private int purchase_cntField;
    
    public billing_summary() {
    }
    
    public string shop_type { get { return this.shop_typeField; } set { this.shop_typeField = value; } }
    public long remain_sec { get { return this.remain_secField; } set { this.remain_secField = value; } }
    public int purchase_cnt { get { return this.purchase_cntField; } set { this.purchase_cntField = value; } }
}
