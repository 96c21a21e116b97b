using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class voted_user_info {
    private long target_user_noField;
    private int hall_typeField;
    
    public voted_user_info() {
    }
    
    public long target_user_no { get { return this.target_user_noField; } set { this.target_user_noField = value; } }
    public int hall_type { get { return this.hall_typeField; } set { this.hall_typeField = value; } }
}
