using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_friend_read_platform_v24 {
    private long i_user_noField;
    private int i_platform_typeField;
    private string[] puid_listField;
    
    public i_friend_read_platform_v24() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_platform_type { get { return this.i_platform_typeField; } set { this.i_platform_typeField = value; } }
    public string[] puid_list { get { return this.puid_listField; } set { this.puid_listField = value; } }
}
