using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_friend_read_platform {
    private int o_resultField;
    private friend_read_platform_friend_info[] o_friendsField;
    
    public o_friend_read_platform() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public friend_read_platform_friend_info[] o_friends { get { return this.o_friendsField; } set { this.o_friendsField = value; } }
}
