using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_member_enchant_stone_buy {
    private int o_resultField;
    private int o_cur_weapon_stoneField;
    private int o_cur_armor_stoneField;
    private int o_cur_acc_stoneField;
    private int o_cur_dimension_stoneField;
    
    public o_member_enchant_stone_buy() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_weapon_stone { get { return this.o_cur_weapon_stoneField; } set { this.o_cur_weapon_stoneField = value; } }
    public int o_cur_armor_stone { get { return this.o_cur_armor_stoneField; } set { this.o_cur_armor_stoneField = value; } }
    public int o_cur_acc_stone { get { return this.o_cur_acc_stoneField; } set { this.o_cur_acc_stoneField = value; } }
    public int o_cur_dimension_stone { get { return this.o_cur_dimension_stoneField; } set { this.o_cur_dimension_stoneField = value; } }
}
