using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_mailbox_dailygoods_reward_c {
    private long i_user_noField;
    private int i_typeField;
    private int i_valueField;
    
    public i_mailbox_dailygoods_reward_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_type { get { return this.i_typeField; } set { this.i_typeField = value; } }
    public int i_value { get { return this.i_valueField; } set { this.i_valueField = value; } }
}
