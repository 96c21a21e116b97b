using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class mailbox_item_reward_d_item_info {
    private long item_noField;
    private int item_indexField;
    private ability_info[] ability_listField;
    
    public mailbox_item_reward_d_item_info() {
    }
    
    public long item_no { get { return this.item_noField; } set { this.item_noField = value; } }
    public int item_index { get { return this.item_indexField; } set { this.item_indexField = value; } }
    public ability_info[] ability_list { get { return this.ability_listField; } set { this.ability_listField = value; } }
}
