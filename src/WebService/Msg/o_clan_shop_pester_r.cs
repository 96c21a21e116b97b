using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_shop_pester_r {
    private int o_resultField;
    private string o_pestered_shop_typeField;
    private int o_pestered_shop_indexField;
    private clan_shop_pester_r_pester_info[] o_pester_infoField;
    
    public o_clan_shop_pester_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public string o_pestered_shop_type { get { return this.o_pestered_shop_typeField; } set { this.o_pestered_shop_typeField = value; } }
    public int o_pestered_shop_index { get { return this.o_pestered_shop_indexField; } set { this.o_pestered_shop_indexField = value; } }
    public clan_shop_pester_r_pester_info[] o_pester_info { get { return this.o_pester_infoField; } set { this.o_pester_infoField = value; } }
}
