using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_member_login_v16 {
    private long i_user_noField;
    private int i_platform_typeField;
    private string i_platform_user_idField;
    private string i_nick_nameField;
    private string i_device_model_nameField;
    private string i_os_typeField;
    private string i_os_versionField;
    private sbyte i_marketField;
    
    public i_member_login_v16() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_platform_type { get { return this.i_platform_typeField; } set { this.i_platform_typeField = value; } }
    public string i_platform_user_id { get { return this.i_platform_user_idField; } set { this.i_platform_user_idField = value; } }
    public string i_nick_name { get { return this.i_nick_nameField; } set { this.i_nick_nameField = value; } }
    public string i_device_model_name { get { return this.i_device_model_nameField; } set { this.i_device_model_nameField = value; } }
    public string i_os_type { get { return this.i_os_typeField; } set { this.i_os_typeField = value; } }
    public string i_os_version { get { return this.i_os_versionField; } set { this.i_os_versionField = value; } }
    public sbyte i_market { get { return this.i_marketField; } set { this.i_marketField = value; } }
}
