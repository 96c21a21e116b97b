using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_friend_sended_request_read_v25 {
    private int o_resultField;
    private sended_req_info_v25[] sended_req_listField;
    
    public o_friend_sended_request_read_v25() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public sended_req_info_v25[] sended_req_list { get { return this.sended_req_listField; } set { this.sended_req_listField = value; } }
}
