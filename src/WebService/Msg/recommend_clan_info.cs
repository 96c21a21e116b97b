using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class recommend_clan_info {
    private int clan_noField;
    private string clan_nameField;
    private int gradeField;
    private int mark_iconField;
    private int mark_backField;
    private int member_countField;
    private int member_limitField;
    private int level_lower_boundField;
    private string master_nickField;
    private string comment_messageField;
    private System.DateTime ipt_timeField;
    private int block_all_applicationField;
    private int need_accept_confirmField;
    
    public recommend_clan_info() {
    }
    
    public int clan_no { get { return this.clan_noField; } set { this.clan_noField = value; } }
    public string clan_name { get { return this.clan_nameField; } set { this.clan_nameField = value; } }
    public int grade { get { return this.gradeField; } set { this.gradeField = value; } }
    public int mark_icon { get { return this.mark_iconField; } set { this.mark_iconField = value; } }
    public int mark_back { get { return this.mark_backField; } set { this.mark_backField = value; } }
    public int member_count { get { return this.member_countField; } set { this.member_countField = value; } }
    public int member_limit { get { return this.member_limitField; } set { this.member_limitField = value; } }
    public int level_lower_bound { get { return this.level_lower_boundField; } set { this.level_lower_boundField = value; } }
    public string master_nick { get { return this.master_nickField; } set { this.master_nickField = value; } }
    public string comment_message { get { return this.comment_messageField; } set { this.comment_messageField = value; } }
    public System.DateTime ipt_time { get { return this.ipt_timeField; } set { this.ipt_timeField = value; } }
    public int block_all_application { get { return this.block_all_applicationField; } set { this.block_all_applicationField = value; } }
    public int need_accept_confirm { get { return this.need_accept_confirmField; } set { this.need_accept_confirmField = value; } }
}
