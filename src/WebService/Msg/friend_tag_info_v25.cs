using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class friend_tag_info_v25 {
    private int remain_secField;
    private long friend_user_noField;
    private sbyte tag_typeField;
    
    public friend_tag_info_v25() {
    }
    
    public int remain_sec { get { return this.remain_secField; } set { this.remain_secField = value; } }
    public long friend_user_no { get { return this.friend_user_noField; } set { this.friend_user_noField = value; } }
    public sbyte tag_type { get { return this.tag_typeField; } set { this.tag_typeField = value; } }
}
