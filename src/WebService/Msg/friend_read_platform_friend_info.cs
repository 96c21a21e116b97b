using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class friend_read_platform_friend_info {
    private long user_noField;
    private string platform_user_idField;
    private int user_levelField;
    private string nick_nameField;
    private string public_dataField;
    
    public friend_read_platform_friend_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public string platform_user_id { get { return this.platform_user_idField; } set { this.platform_user_idField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
}
