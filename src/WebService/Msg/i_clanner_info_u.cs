using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clanner_info_u {
    private long i_user_noField;
    private string i_nick_nameField;
    private short i_user_levelField;
    private int i_char_indexField;
    private byte i_vetoField;
    private string i_public_dataField;
    
    public i_clanner_info_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string i_nick_name { get { return this.i_nick_nameField; } set { this.i_nick_nameField = value; } }
    public short i_user_level { get { return this.i_user_levelField; } set { this.i_user_levelField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
    public byte i_veto { get { return this.i_vetoField; } set { this.i_vetoField = value; } }
    public string i_public_data { get { return this.i_public_dataField; } set { this.i_public_dataField = value; } }
}
