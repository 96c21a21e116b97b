using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class character_item_slot {
    private long char_noField;
    private item_bag item_infoField;
    private sbyte slotField;
    
    public character_item_slot() {
    }
    
    public long char_no { get { return this.char_noField; } set { this.char_noField = value; } }
    public item_bag item_info { get { return this.item_infoField; } set { this.item_infoField = value; } }
    public sbyte slot { get { return this.slotField; } set { this.slotField = value; } }
}
