using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clanner_tower_reward_info_u_db_info {
    private int o_cur_gemstoneField;
    
    public clanner_tower_reward_info_u_db_info() {
    }
    
    public int o_cur_gemstone { get { return this.o_cur_gemstoneField; } set { this.o_cur_gemstoneField = value; } }
}
