using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_quest_progress_c_5 {
    private long i_user_noField;
    private create_quest_info[] i_create_quest_listField;
    
    public i_quest_progress_c_5() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public create_quest_info[] i_create_quest_list { get { return this.i_create_quest_listField; } set { this.i_create_quest_listField = value; } }
}
