using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_info_u {
    private long i_user_noField;
    private string i_comment_messageField;
    private byte i_need_accept_confirmField;
    private int i_block_all_applicationField;
    private int i_level_lower_boundField;
    private string i_notice_messageField;
    private byte i_block_clan_warField;
    
    public i_clan_info_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string i_comment_message { get { return this.i_comment_messageField; } set { this.i_comment_messageField = value; } }
    public byte i_need_accept_confirm { get { return this.i_need_accept_confirmField; } set { this.i_need_accept_confirmField = value; } }
    public int i_block_all_application { get { return this.i_block_all_applicationField; } set { this.i_block_all_applicationField = value; } }
    public int i_level_lower_bound { get { return this.i_level_lower_boundField; } set { this.i_level_lower_boundField = value; } }
    public string i_notice_message { get { return this.i_notice_messageField; } set { this.i_notice_messageField = value; } }
    public byte i_block_clan_war { get { return this.i_block_clan_warField; } set { this.i_block_clan_warField = value; } }
}
