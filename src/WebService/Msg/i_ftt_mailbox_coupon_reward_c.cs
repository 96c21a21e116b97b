using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_ftt_mailbox_coupon_reward_c {
    private long i_user_noField;
    private string coupon_numField;
    private string platform_user_idField;
    
    public i_ftt_mailbox_coupon_reward_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string coupon_num { get { return this.coupon_numField; } set { this.coupon_numField = value; } }
    public string platform_user_id { get { return this.platform_user_idField; } set { this.platform_user_idField = value; } }
}
