using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class mission_reward_info {
    private UserResult[] rewarded_listField;
    private UserResult[] candidate_listField;
    
    public mission_reward_info() {
    }
    
    public UserResult[] rewarded_list { get { return this.rewarded_listField; } set { this.rewarded_listField = value; } }
    public UserResult[] candidate_list { get { return this.candidate_listField; } set { this.candidate_listField = value; } }
}
