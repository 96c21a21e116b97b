using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_shop_buy_playcoin_u {
    private int o_resultField;
    private long o_cur_purchase_cntField;
    private int o_cur_play_coinField;
    private long o_passed_secField;
    private uint o_cur_loyaltyField;
    
    public o_clan_shop_buy_playcoin_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_cur_purchase_cnt { get { return this.o_cur_purchase_cntField; } set { this.o_cur_purchase_cntField = value; } }
    public int o_cur_play_coin { get { return this.o_cur_play_coinField; } set { this.o_cur_play_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
}
