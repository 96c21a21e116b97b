using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_member_item_evolution_u {
    private long i_user_noField;
    private long i_item_noField;
    private int i_item_indexField;
    private sbyte[] i_item_ability_typesField;
    
    public i_member_item_evolution_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_item_no { get { return this.i_item_noField; } set { this.i_item_noField = value; } }
    public int i_item_index { get { return this.i_item_indexField; } set { this.i_item_indexField = value; } }
    public sbyte[] i_item_ability_types { get { return this.i_item_ability_typesField; } set { this.i_item_ability_typesField = value; } }
}
