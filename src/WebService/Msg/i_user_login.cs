using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_user_login {
    private int i_platform_typeField;
    private string i_platform_user_idField;
    
    public i_user_login() {
    }
    
    public int i_platform_type { get { return this.i_platform_typeField; } set { this.i_platform_typeField = value; } }
    public string i_platform_user_id { get { return this.i_platform_user_idField; } set { this.i_platform_user_idField = value; } }
}
