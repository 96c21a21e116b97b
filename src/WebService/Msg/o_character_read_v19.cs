using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_character_read_v19 {
    private int o_resultField;
    private traning_info[] traning_listField;
    private character_info_v18[] character_info_listField;
    private item_bag[] item_info_listField;
    private character_item_slot[] item_slot_listField;
    
    public o_character_read_v19() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public traning_info[] traning_list { get { return this.traning_listField; } set { this.traning_listField = value; } }
    public character_info_v18[] character_info_list { get { return this.character_info_listField; } set { this.character_info_listField = value; } }
    public item_bag[] item_info_list { get { return this.item_info_listField; } set { this.item_info_listField = value; } }
    public character_item_slot[] item_slot_list { get { return this.item_slot_listField; } set { this.item_slot_listField = value; } }
}
