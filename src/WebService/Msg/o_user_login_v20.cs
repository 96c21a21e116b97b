using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_user_login_v20 {
    private int o_resultField;
    private long o_session_noField;
    private string o_xc_seedField;
    private string o_server_typeField;
    private user_login_info o_user_login_infoField;
    private user_login_v20_key_info o_key_infoField;
    
    public o_user_login_v20() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public long o_session_no { get { return this.o_session_noField; } set { this.o_session_noField = value; } }
    public string o_xc_seed { get { return this.o_xc_seedField; } set { this.o_xc_seedField = value; } }
    public string o_server_type { get { return this.o_server_typeField; } set { this.o_server_typeField = value; } }
    public user_login_info o_user_login_info { get { return this.o_user_login_infoField; } set { this.o_user_login_infoField = value; } }
    public user_login_v20_key_info o_key_info { get { return this.o_key_infoField; } set { this.o_key_infoField = value; } }
}
