using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class recomend_user_info {
    private long user_noField;
    private int user_levelField;
    private string nick_nameField;
    private string img_link_urlField;
    private int platform_typeField;
    private string public_dataField;
    private string platform_user_idField;
    
    public recomend_user_info() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public string img_link_url { get { return this.img_link_urlField; } set { this.img_link_urlField = value; } }
    public int platform_type { get { return this.platform_typeField; } set { this.platform_typeField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
    public string platform_user_id { get { return this.platform_user_idField; } set { this.platform_user_idField = value; } }
}
