using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class friend_request_info {
    private byte user_statusField;
    private long request_user_noField;
    private string nick_nameField;
    private int user_levelField;
    private string public_dataField;
    
    public friend_request_info() {
    }
    
    public byte user_status { get { return this.user_statusField; } set { this.user_statusField = value; } }
    public long request_user_no { get { return this.request_user_noField; } set { this.request_user_noField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
}
