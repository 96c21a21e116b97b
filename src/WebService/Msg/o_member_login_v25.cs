using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_login_v25 {
    private int o_resultField;
    private System.DateTime o_ServerDateTimeField;
    private item_shard_info[] o_shard_infosField;
    private member_login_v25_user_info[] o_user_infoField;
    private member_login_v25_rewarded_info[] o_rewardedField;
    
    public o_member_login_v25() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public System.DateTime o_ServerDateTime { get { return this.o_ServerDateTimeField; } set { this.o_ServerDateTimeField = value; } }
    public item_shard_info[] o_shard_infos { get { return this.o_shard_infosField; } set { this.o_shard_infosField = value; } }
    public member_login_v25_user_info[] o_user_info { get { return this.o_user_infoField; } set { this.o_user_infoField = value; } }
    public member_login_v25_rewarded_info[] o_rewarded { get { return this.o_rewardedField; } set { this.o_rewardedField = value; } }
}
