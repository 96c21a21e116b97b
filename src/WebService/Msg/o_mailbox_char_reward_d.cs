using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_char_reward_d {
    private int o_resultField;
    private mailbox_char_reward_d_char_info[] o_char_infoField;
    
    public o_mailbox_char_reward_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public mailbox_char_reward_d_char_info[] o_char_info { get { return this.o_char_infoField; } set { this.o_char_infoField = value; } }
}
