using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_illust_check_u {
    private long i_user_noField;
    private string i_char_illust_oldField;
    private int[] char_index_listField;
    
    public i_character_illust_check_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string i_char_illust_old { get { return this.i_char_illust_oldField; } set { this.i_char_illust_oldField = value; } }
    public int[] char_index_list { get { return this.char_index_listField; } set { this.char_index_listField = value; } }
}
