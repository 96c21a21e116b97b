using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_mailbox_clan_point_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    private string i_item_stringField;
    
    public i_mailbox_clan_point_reward_d() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_mail_no { get { return this.i_mail_noField; } set { this.i_mail_noField = value; } }
    public string i_item_string { get { return this.i_item_stringField; } set { this.i_item_stringField = value; } }
}
