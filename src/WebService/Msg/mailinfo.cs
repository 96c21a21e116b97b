using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class mailinfo {
    private long mail_noField;
    private System.DateTime expire_timeField;
    private long send_user_noField;
    private string titleField;
    private string messageField;
    private string attach_item_stringField;
    
    public mailinfo() {
    }
    
    public long mail_no { get { return this.mail_noField; } set { this.mail_noField = value; } }
    public System.DateTime expire_time { get { return this.expire_timeField; } set { this.expire_timeField = value; } }
    public long send_user_no { get { return this.send_user_noField; } set { this.send_user_noField = value; } }
    public string title { get { return this.titleField; } set { this.titleField = value; } }
    public string message { get { return this.messageField; } set { this.messageField = value; } }
    public string attach_item_string { get { return this.attach_item_stringField; } set { this.attach_item_stringField = value; } }
}
