using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class item_bag {
    private long item_noField;
    private int item_indexField;
    private int enchant_levelField;
    private short enchant_pointField;
    private int prohibitSellingField;
    private ability_info[] ability_listField;
    
    public item_bag() {
    }
    
    public long item_no { get { return this.item_noField; } set { this.item_noField = value; } }
    public int item_index { get { return this.item_indexField; } set { this.item_indexField = value; } }
    public int enchant_level { get { return this.enchant_levelField; } set { this.enchant_levelField = value; } }
    public short enchant_point { get { return this.enchant_pointField; } set { this.enchant_pointField = value; } }
    public int prohibitSelling { get { return this.prohibitSellingField; } set { this.prohibitSellingField = value; } }
    public ability_info[] ability_list { get { return this.ability_listField; } set { this.ability_listField = value; } }
}
