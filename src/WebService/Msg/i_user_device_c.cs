using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_user_device_c {
    private long i_user_noField;
    private string i_d_typeField;
    private string i_registration_idField;
    private string i_ad_idField;
    
    public i_user_device_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string i_d_type { get { return this.i_d_typeField; } set { this.i_d_typeField = value; } }
    public string i_registration_id { get { return this.i_registration_idField; } set { this.i_registration_idField = value; } }
    public string i_ad_id { get { return this.i_ad_idField; } set { this.i_ad_idField = value; } }
}
