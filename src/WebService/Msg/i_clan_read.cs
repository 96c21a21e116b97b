using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_read {
    private long i_user_noField;
    private int i_joined_clan_noField;
    private string i_joined_clan_nameField;
    private ushort i_joined_mark_backField;
    private ushort i_joined_mark_iconField;
    
    public i_clan_read() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_joined_clan_no { get { return this.i_joined_clan_noField; } set { this.i_joined_clan_noField = value; } }
    public string i_joined_clan_name { get { return this.i_joined_clan_nameField; } set { this.i_joined_clan_nameField = value; } }
    public ushort i_joined_mark_back { get { return this.i_joined_mark_backField; } set { this.i_joined_mark_backField = value; } }
    public ushort i_joined_mark_icon { get { return this.i_joined_mark_iconField; } set { this.i_joined_mark_iconField = value; } }
}
