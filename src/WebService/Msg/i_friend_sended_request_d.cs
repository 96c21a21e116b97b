using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_friend_sended_request_d {
    private long i_user_noField;
    private long i_recv_user_noField;
    private System.DateTime i_upt_timeField;
    
    public i_friend_sended_request_d() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_recv_user_no { get { return this.i_recv_user_noField; } set { this.i_recv_user_noField = value; } }
    public System.DateTime i_upt_time { get { return this.i_upt_timeField; } set { this.i_upt_timeField = value; } }
}
