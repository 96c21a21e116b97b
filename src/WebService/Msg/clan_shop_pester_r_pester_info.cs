using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_shop_pester_r_pester_info {
    private string o_shop_typeField;
    private int o_shop_indexField;
    private int o_pester_cntField;
    
    public clan_shop_pester_r_pester_info() {
    }
    
    public string o_shop_type { get { return this.o_shop_typeField; } set { this.o_shop_typeField = value; } }
    public int o_shop_index { get { return this.o_shop_indexField; } set { this.o_shop_indexField = value; } }
    public int o_pester_cnt { get { return this.o_pester_cntField; } set { this.o_pester_cntField = value; } }
}
