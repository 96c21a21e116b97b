using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_read_recommend_user {
    private int o_resultField;
    private recomend_user_info[] recomend_user_listField;
    
    public o_read_recommend_user() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public recomend_user_info[] recomend_user_list { get { return this.recomend_user_listField; } set { this.recomend_user_listField = value; } }
}
