using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_item_gacha_c {
    private int o_resultField;
    private long o_item_noField;
    private member_item_gacha_c_item_info o_item_infoField;
    private int o_cur_gemstoneField;
    
    public o_member_item_gacha_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_item_no { get { return this.o_item_noField; } set { this.o_item_noField = value; } }
    public member_item_gacha_c_item_info o_item_info { get { return this.o_item_infoField; } set { this.o_item_infoField = value; } }
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
