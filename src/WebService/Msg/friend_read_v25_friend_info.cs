using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class friend_read_v25_friend_info {
    private byte user_statusField;
    private long friend_user_noField;
    private int user_levelField;
    private string nick_nameField;
    private System.DateTime ipt_timeField;
    private string img_link_urlField;
    private int platform_typeField;
    private string public_dataField;
    private string platform_user_idField;
    private System.DateTime tag_0_upt_timeField;
    private int use_countField;
    
    public friend_read_v25_friend_info() {
    }
    
    public byte user_status { get { return this.user_statusField; } set { this.user_statusField = value; } }
    public long friend_user_no { get { return this.friend_user_noField; } set { this.friend_user_noField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public System.DateTime ipt_time { get { return this.ipt_timeField; } set { this.ipt_timeField = value; } }
    public string img_link_url { get { return this.img_link_urlField; } set { this.img_link_urlField = value; } }
    public int platform_type { get { return this.platform_typeField; } set { this.platform_typeField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
    public string platform_user_id { get { return this.platform_user_idField; } set { this.platform_user_idField = value; } }
    public System.DateTime tag_0_upt_time { get { return this.tag_0_upt_timeField; } set { this.tag_0_upt_timeField = value; } }
    public int use_count { get { return this.use_countField; } set { this.use_countField = value; } }
}
