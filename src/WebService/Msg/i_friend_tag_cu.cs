using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_friend_tag_cu {
    private long i_friend_user_noField;
    private sbyte i_tag_typeField;
    private long i_user_noField;
    
    public i_friend_tag_cu() {
    }
    
    public long i_friend_user_no { get { return this.i_friend_user_noField; } set { this.i_friend_user_noField = value; } }
    public sbyte i_tag_type { get { return this.i_tag_typeField; } set { this.i_tag_typeField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
}
