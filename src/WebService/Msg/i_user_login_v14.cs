using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_user_login_v14 {
    private string i_platform_user_idField;
    private int i_platform_typeField;
    private string i_phone_numField;
    private sbyte i_marketField;
    private string i_os_typeField;
    private string i_country_codeField;
    
    public i_user_login_v14() {
    }
    
    public string i_platform_user_id { get { return this.i_platform_user_idField; } set { this.i_platform_user_idField = value; } }
    public int i_platform_type { get { return this.i_platform_typeField; } set { this.i_platform_typeField = value; } }
    public string i_phone_num { get { return this.i_phone_numField; } set { this.i_phone_numField = value; } }
    public sbyte i_market { get { return this.i_marketField; } set { this.i_marketField = value; } }
    public string i_os_type { get { return this.i_os_typeField; } set { this.i_os_typeField = value; } }
    public string i_country_code { get { return this.i_country_codeField; } set { this.i_country_codeField = value; } }
}
