using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_application_submit_or_join {
    private long i_user_noField;
    private int i_clan_noField;
    private string i_nick_nameField;
    private short i_user_levelField;
    private int i_char_indexField;
    
    public i_clan_application_submit_or_join() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_clan_no { get { return this.i_clan_noField; } set { this.i_clan_noField = value; } }
    public string i_nick_name { get { return this.i_nick_nameField; } set { this.i_nick_nameField = value; } }
    public short i_user_level { get { return this.i_user_levelField; } set { this.i_user_levelField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
}
