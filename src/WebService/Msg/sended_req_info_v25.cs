using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class sended_req_info_v25 {
    private long user_noField;
    private string public_dataField;
    private System.DateTime upt_timeField;
    private int user_statusField;
    private string nick_nameField;
    private int user_levelField;
    
    public sended_req_info_v25() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
    public System.DateTime upt_time { get { return this.upt_timeField; } set { this.upt_timeField = value; } }
    public int user_status { get { return this.user_statusField; } set { this.user_statusField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
}
