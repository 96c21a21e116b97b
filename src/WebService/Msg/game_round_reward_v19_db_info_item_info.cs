using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class game_round_reward_v19_db_info_item_info {
    private int item_indexField;
    private ability_info[] ability_listField;
    
    public game_round_reward_v19_db_info_item_info() {
    }
    
    public int item_index { get { return this.item_indexField; } set { this.item_indexField = value; } }
    public ability_info[] ability_list { get { return this.ability_listField; } set { this.ability_listField = value; } }
}
