using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_shop_arrange {
    private string shop_typeField;
    private int shop_indexField;
    private long item_cntField;
    private int remain_secField;
    private string expire_typeField;
    
    public clan_shop_arrange() {
    }
    
    public string shop_type { get { return this.shop_typeField; } set { this.shop_typeField = value; } }
    public int shop_index { get { return this.shop_indexField; } set { this.shop_indexField = value; } }
    public long item_cnt { get { return this.item_cntField; } set { this.item_cntField = value; } }
    public int remain_sec { get { return this.remain_secField; } set { this.remain_secField = value; } }
    public string expire_type { get { return this.expire_typeField; } set { this.expire_typeField = value; } }
}
