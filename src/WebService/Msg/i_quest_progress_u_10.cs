using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_quest_progress_u_10 {
    private long i_user_noField;
    private update_quest_info[] i_update_quest_infoField;
    
    public i_quest_progress_u_10() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public update_quest_info[] i_update_quest_info { get { return this.i_update_quest_infoField; } set { this.i_update_quest_infoField = value; } }
}
