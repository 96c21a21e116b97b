using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_user_login {
    private int o_resultField;
    private friends_user_login_info[] user_infoField;
    
    public o_user_login() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public friends_user_login_info[] user_info { get { return this.user_infoField; } set { this.user_infoField = value; } }
}
