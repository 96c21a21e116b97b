using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_create {
    private long i_user_noField;
    private string i_nick_nameField;
    private short i_user_levelField;
    private int i_char_indexField;
    private ushort i_mark_iconField;
    private ushort i_mark_backField;
    private string i_clan_nameField;
    private string i_comment_messageField;
    private byte i_need_accept_confirmField;
    private string i_public_dataField;
    
    public i_clan_create() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string i_nick_name { get { return this.i_nick_nameField; } set { this.i_nick_nameField = value; } }
    public short i_user_level { get { return this.i_user_levelField; } set { this.i_user_levelField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
    public ushort i_mark_icon { get { return this.i_mark_iconField; } set { this.i_mark_iconField = value; } }
    public ushort i_mark_back { get { return this.i_mark_backField; } set { this.i_mark_backField = value; } }
    public string i_clan_name { get { return this.i_clan_nameField; } set { this.i_clan_nameField = value; } }
    public string i_comment_message { get { return this.i_comment_messageField; } set { this.i_comment_messageField = value; } }
    public byte i_need_accept_confirm { get { return this.i_need_accept_confirmField; } set { this.i_need_accept_confirmField = value; } }
    public string i_public_data { get { return this.i_public_dataField; } set { this.i_public_dataField = value; } }
}
