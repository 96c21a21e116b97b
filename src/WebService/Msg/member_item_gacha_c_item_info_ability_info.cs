using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class member_item_gacha_c_item_info_ability_info {
    private sbyte tField;
    private int vField;
    
    public member_item_gacha_c_item_info_ability_info() {
    }
    
    public sbyte t { get { return this.tField; } set { this.tField = value; } }
    public int v { get { return this.vField; } set { this.vField = value; } }
}
