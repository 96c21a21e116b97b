using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_friend_request_read {
    private int o_resultField;
    private friend_request_info[] friend_request_info_listField;
    
    public o_friend_request_read() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public friend_request_info[] friend_request_info_list { get { return this.friend_request_info_listField; } set { this.friend_request_info_listField = value; } }
}
