using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_shop_buy_count_u {
    private int o_resultField;
    private long o_arrange_remain_cntField;
    private uint o_cur_loyaltyField;
    
    public o_clan_shop_buy_count_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_arrange_remain_cnt { get { return this.o_arrange_remain_cntField; } set { this.o_arrange_remain_cntField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
}
