using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class friends_user_login_info {
    private int gift_countField;
    private int battle_countField;
    private int help_countField;
    private int delete_count_todayField;
    private string nick_nameField;
    private int invite_count_todayField;
    private int invite_countField;
    private string public_dataField;
    private string img_link_urlField;
    private int user_levelField;
    private System.DateTime delete_upt_timeField;
    private System.DateTime gift_upt_timeField;
    private System.DateTime battle_upt_timeField;
    private System.DateTime invite_upt_timeField;
    
    public friends_user_login_info() {
    }
    
    public int gift_count { get { return this.gift_countField; } set { this.gift_countField = value; } }
    public int battle_count { get { return this.battle_countField; } set { this.battle_countField = value; } }
    public int help_count { get { return this.help_countField; } set { this.help_countField = value; } }
    public int delete_count_today { get { return this.delete_count_todayField; } set { this.delete_count_todayField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public int invite_count_today { get { return this.invite_count_todayField; } set { this.invite_count_todayField = value; } }
    public int invite_count { get { return this.invite_countField; } set { this.invite_countField = value; } }
    public string public_data { get { return this.public_dataField; } set { this.public_dataField = value; } }
    public string img_link_url { get { return this.img_link_urlField; } set { this.img_link_urlField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
    public System.DateTime delete_upt_time { get { return this.delete_upt_timeField; } set { this.delete_upt_timeField = value; } }
    public System.DateTime gift_upt_time { get { return this.gift_upt_timeField; } set { this.gift_upt_timeField = value; } }
    public System.DateTime battle_upt_time { get { return this.battle_upt_timeField; } set { this.battle_upt_timeField = value; } }
    public System.DateTime invite_upt_time { get { return this.invite_upt_timeField; } set { this.invite_upt_timeField = value; } }
}
