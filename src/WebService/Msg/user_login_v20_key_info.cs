using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class user_login_v20_key_info {
    private string keyField;
    private string ivField;
    
    public user_login_v20_key_info() {
    }
    
    public string key { get { return this.keyField; } set { this.keyField = value; } }
    public string iv { get { return this.ivField; } set { this.ivField = value; } }
}
